namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// A service that the host program starts: Initialize first, then Run.
    /// </summary>
    public interface IController
    {
        /// <summary>
        /// Resolves what the service needs from the container.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Starts the service.
        /// </summary>
        void Run();
    }
}
