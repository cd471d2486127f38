/*
 * Configures log4net in code with a trace appender and two size-rolling file appenders in the
 * common application data folder, one for the SerialManager logger and one shared by Crash_Serial
 * and the root logger, then trims old files by total size. Setup runs from each logger's
 * constructor, and the per-prefix cleanup methods let a caller trim after switching files.
 */
namespace Alvario.Modules.Logging
{
    using System;
    using System.IO;
    using System.Linq;

    using log4net;
    using log4net.Appender;
    using log4net.Layout;
    using log4net.Repository.Hierarchy;

    public class LoggerSetup
    {
        public static void Setup()
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            var tracer = new TraceAppender();
            var patternLayoutWithSource = new PatternLayout { ConversionPattern = "%utcdate|%thread|%class.%method|%level|%message%newline" };
            patternLayoutWithSource.ActivateOptions();
            tracer.Layout = patternLayoutWithSource;
            tracer.ActivateOptions();
            hierarchy.Root.AddAppender(tracer);
            string logFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\";
            // UTC to the second, so each Setup call opens fresh Cmpc_ and CrashCmpc_ files unless
            // two calls land in the same second.
            string timeStamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
            var serialManagerFileAppender = new RollingFileAppender
            {
                Name = "SerialManager",
                Layout = patternLayoutWithSource,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 4,
                MaximumFileSize = "100KB",
                StaticLogFileName = true,
                File = logFolder + "Cmpc_" + timeStamp + ".log",
            };
            serialManagerFileAppender.ActivateOptions();
            var crashFileAppender = new RollingFileAppender
            {
                Name = "Crash_Serial",
                Layout = patternLayoutWithSource,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaxSizeRollBackups = 4,
                MaximumFileSize = "100KB",
                StaticLogFileName = true,
                File = logFolder + "CrashCmpc_" + timeStamp + ".log",
            };

            crashFileAppender.ActivateOptions();

            // The crash appender also sits on the root, so loggers other than the two named ones
            // write to the CrashCmpc_ file as well as the trace output.
            hierarchy.Root.AddAppender(crashFileAppender);

            hierarchy.Root.Level = log4net.Core.Level.All;
            hierarchy.Configured = true;
            var crashLogger = (Logger)LogManager.GetLogger("Crash_Serial").Logger;
            // Additivity off keeps Crash_Serial messages from also reaching the root appenders, so
            // each reaches the crash file once and skips the trace output.
            crashLogger.Additivity = false;
            crashLogger.AddAppender(crashFileAppender);

            var managerLogger = (Logger)LogManager.GetLogger("SerialManager").Logger;
            managerLogger.Additivity = false;
            managerLogger.AddAppender(serialManagerFileAppender);
            // Runs after the appenders are activated, so the new files count as the newest within
            // the 50 MB budget (52428800 bytes).
            CleanupLogs(logFolder, "Cmpc_", 50 * 1024 * 1024);
            CleanupLogs(logFolder, "CrashCmpc_", 50 * 1024 * 1024);
        }

        public static void CleanupLogsScffm()
        {
            CleanupLogs(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\", "CrashCmpc_", 50 * 1024 * 1024);
        }

        public static void CleanupLogsCmpc()
        {
            CleanupLogs(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\", "Cmpc_", 50 * 1024 * 1024);
        }

        /// <summary>
        /// Удаление старых файлов
        /// <param name="logFolderPath">папка с лог-файлами</param>
        /// <param name="pattern">подстрока-шаблон имени файла</param><param name="maxSize">максимальный размер</param>
        /// </summary>
        /// <filterpriority>1</filterpriority>
        private static void CleanupLogs(string logFolderPath, string pattern, long maxSize)
        {
            var di = new DirectoryInfo(logFolderPath);

            // StartsWith keeps the Cmpc_ and CrashCmpc_ sets apart and also picks up rolled files
            // sharing the prefix; newest by creation time come first and use up the budget before
            // older ones.
            var files = di.GetFiles().Where(name => name.Name.StartsWith(pattern)).OrderByDescending(file => file.CreationTime).ToList();
            long currentSize = 0;
            foreach (var file in files)
            {
                currentSize += file.Length;
                // currentSize still counts deleted files, so past the limit every older file goes;
                // with 50 MB and files of 30, 15, 10 and 2 MB newest first, totals 30, 45, 55, 57
                // delete the last two. Failed deletes are skipped.
                if (currentSize > maxSize)
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
