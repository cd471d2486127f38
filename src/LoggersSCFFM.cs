/*
 * Writes log messages through the log4net logger named Crash_Serial, which Setup binds to the
 * CrashCmpc_ rolling file, and can move that appender to a new timestamped file on request.
 * Current creates a single instance lazily under a lock, and construction runs the shared Setup.
 * WriteToNewFile switches the file and then trims CrashCmpc_ files to the 50 MB budget.
 */
using Alvario.Infrastructure.Interfaces;
using log4net;
using System;
using System.IO;
namespace Alvario.Modules.Logging
{
    public class LoggersSCFFM : ILogger
    {
        private readonly ILog _log4Net;
        /// <summary>
        /// True from construction until the first ChangeLogFileName call, which then only clears
        /// it.
        /// </summary>
        private bool dontchange;

        private LoggersSCFFM()
        {
            dontchange = true;
            LoggerSetup.Setup();
            _log4Net = LogManager.GetLogger("Crash_Serial");
        }
        private static ILogger _current;
        private static readonly object _currentLock = new object();

        
        public static ILogger Current
        {
            get
            {
                lock (_currentLock)
                {
                    if (_current == null)
                    {
                        _current = new LoggersSCFFM();
                    }
                }

                return _current;
            }
        }


        /// <summary>
        /// Points the FileAppender whose Name equals appenderName at CrashCmpc_ plus the current
        /// UTC time and reopens it. The first call after construction skips the rename and returns
        /// true, as Setup has just opened a freshly stamped file. Returns false when no matching
        /// file appender is in the repository.
        /// </summary>
        private bool ChangeLogFileName(string appenderName)
        {
            if (dontchange)
            {
                dontchange = false;
                return true;
            }
            foreach (var appender in _log4Net.Logger.Repository.GetAppenders())
            {
                if (appender.Name != null)
                    if (appender.Name.CompareTo(appenderName) == 0)


                        if (appender is log4net.Appender.FileAppender fileAppender)
                        {
                            string logFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                           
                            string timeStamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
                            string logFileName = "CrashCmpc_" + timeStamp + ".log";
                     

                            fileAppender.File = logFolder + "\\" + logFileName;
                            // The new File value takes effect only once the appender is
                            // reactivated; without this call it keeps writing to the old path.
                            fileAppender.ActivateOptions();
                            return true;
                        }
            }
            return false;
        }

        public void WriteToNewFile()
        {
            ChangeLogFileName("Crash_Serial");
            LoggerSetup.CleanupLogsScffm();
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
