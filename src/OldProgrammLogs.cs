using System.IO;

namespace Alvario.Modules.Logging
{
    /// <summary>
    /// Reads logs from a "Logs" folder under the current working directory, so the result depends
    /// on where the process started.
    /// </summary>
    public class OldProgrammLogs : ProgrammLogBase, ILogManager
    {
        /// <summary>
        /// GetLogPath
        /// </summary>
        /// <returns></returns>
        public string GetLogPath()
        {
            return Path.Combine(Directory.GetCurrentDirectory(), "Logs");
        }

        /// <summary>
        /// GetLogFiles
        /// </summary>
        /// <returns></returns>
        public LogsResult GetLogFiles(string strPathToLog)
        {
            // Takes the MILEZO*.log files; 26214400 bytes is 25 MB (25 × 1024 × 1024), the size
            // cap on the selected files.
            return GetLogFiles(strPathToLog, new[] { "MILEZO" }, new[] { "*.log" }, SearchOption.TopDirectoryOnly, 26214400);

        }
    }
}
