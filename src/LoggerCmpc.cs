/*
 * Writes application log messages through the log4net logger named SerialManager, which Setup
 * binds to the timestamped Cmpc_ rolling file with additivity off, so these messages skip the root
 * trace and crash appenders. A single instance is created lazily through Current, and building it
 * runs the shared log4net Setup before the logger is fetched.
 */
using Alvario.Infrastructure.Interfaces;
using log4net;
namespace Alvario.Modules.Logging
{
    public class LoggerCmpc : ILogger
    {
        private readonly ILog _log4Net;

        /// <summary>
        /// Private, so Current is the only way to get an instance; Setup runs first, so the named
        /// logger already carries its file appender when it is fetched.
        /// </summary>
        private LoggerCmpc()
        {
            LoggerSetup.Setup();
            _log4Net = LogManager.GetLogger("SerialManager");
        }

        private static ILogger _current;
        private static readonly object _currentLock = new object();

        public static ILogger Current
        {
            get
            {
                // Lazy creation under a lock, so that Setup runs once.
                lock (_currentLock)
                {
                    if (_current == null)
                    {
                        _current = new LoggerCmpc();
                    }
                }

                return _current;
            }
        }

        /// <summary>
        /// This logger cannot switch to a new file: callers of WriteToNewFile get
        /// NotSupportedException, unlike LoggersSCFFM, which renames its appender.
        /// </summary>
        public void WriteToNewFile()
        {
            throw new System.NotSupportedException();
        }

        public void LogDebug(string message)
        {
            _log4Net.Debug(message);
        }

        public void LogDebug(string message, System.Exception exception)
        {
            _log4Net.Debug(message, exception);
        }

        public void LogError(string message)
        {
            _log4Net.Error(message);
        }

        public void LogError(string message, System.Exception exception)
        {
            _log4Net.Error(message, exception);
        }

        public void LogFatal(string message)
        {
            _log4Net.Fatal(message);
        }

        public void LogFatal(string message, System.Exception exception)
        {
            _log4Net.Fatal(message, exception);
        }

        public void LogInfo(string message)
        {
            _log4Net.Info(message);
        }

        public void LogInfo(string message, System.Exception exception)
        {
            _log4Net.Info(message, exception);
        }

        public void LogWarning(string message)
        {
            _log4Net.Warn(message);
        }

        public void LogWarning(string message, System.Exception exception)
        {
            _log4Net.Warn(message, exception);
        }
    }
}
