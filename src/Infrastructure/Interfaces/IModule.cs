using Unity;

namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// A module that the host program loads: it registers its services in the host's container.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Registers the module's services.
        /// </summary>
        /// <param name="container">The host's container.</param>
        void Register(IUnityContainer container);
    }
}
