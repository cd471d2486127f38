using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alvario.Infrastructure;
using Alvario.Infrastructure.Interfaces;
using Unity;
using Xunit;

// The tests share the event log, CommonApplicationData and the working folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alvario.Modules.Logging.Tests
{
    /// <summary>
    /// Does the host program's part, and reads the event log that the module writes.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Where the file logs go: CommonApplicationData.
        /// </summary>
        public static readonly string Common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// A new empty folder under the temp folder.
        /// </summary>
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>
        /// Makes a sparse file of the given size and age.
        /// </summary>
        public static string Sparse(string path, long size, DateTime time)
        {
            using (var stream = File.Create(path))
            {
                stream.SetLength(size);
            }

            File.SetCreationTime(path, time);
            File.SetLastWriteTime(path, time);
            return path;
        }

        /// <summary>
        /// Loads the module into a new container with the given debug settings and starts it.
        /// </summary>
        public static ILoggingOperation Start(IDebugModeOperation debugMode)
        {
            var container = new UnityContainer();
            container.RegisterInstance(debugMode);
            new LoggingModule().Register(container);
            var controller = (IController)container.Resolve<ILoggingOperation>();
            controller.Initialize();
            controller.Run();
            return (ILoggingOperation)controller;
        }

        /// <summary>
        /// The module's event log entries whose message holds the text.
        /// </summary>
        public static EventLogEntry[] Entries(string text)
        {
            using (var eventLog = new EventLog(LoggingRegistry.LOGGING_LOG_NAME))
            {
                return eventLog.Entries.Cast<EventLogEntry>().Where(entry => entry.Message.Contains(text)).ToArray();
            }
        }
    }
}
