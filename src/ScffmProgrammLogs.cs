/*
 * Looks up log files kept in a logs folder under the machine-wide application data folder. It
 * reuses ProgrammLogBase's selection of MILEZO-prefixed .log files from that folder only, capped
 * at 26214400 bytes in total.
 */
using System;
using System.IO;

namespace Alvario.Modules.Logging
{
    /// <summary>
    /// ScffmProgrammLogs
    /// </summary>
    public class ScffmProgrammLogs : ProgrammLogBase, ILogManager
    {
        /// <summary>
        /// GetLogPath
        /// </summary>
        /// <returns></returns>
        public string GetLogPath()
        {
            // The path is built by string concatenation with a Windows backslash separator.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\logs";
        }

        /// <summary>
        /// GetLogFiles
        /// </summary>
        /// <returns></returns>
        public LogsResult GetLogFiles(string strPathToLog)
        {
            return GetLogFiles(strPathToLog, new[] { "MILEZO" }, new[] { "*.log" }, SearchOption.TopDirectoryOnly, 26214400);

        }
    }
}
