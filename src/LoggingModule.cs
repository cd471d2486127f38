/*
 * Registers LoggingController as the single shared ILoggingOperation for the container, so every
 * resolve returns one instance with its writers.
 */
using Unity;
using Unity.Lifetime;
using Alvario.Infrastructure.Interfaces;
 
namespace Alvario.Modules.Logging
{
    /// <summary>
    /// LoggingModule
    /// </summary>
    public class LoggingModule : IModule
    {
        public void Register(IUnityContainer container)
        {
            container.RegisterType<ILoggingOperation, LoggingController>(new ContainerControlledLifetimeManager());
        }
    }

}
