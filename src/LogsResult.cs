using System.Collections.Generic;
using System.IO;

namespace Alvario.Modules.Logging
{
    /// <summary>
    /// Logs
    /// </summary>
    public struct LogsResult
    {
        /// <summary>
        /// Result
        /// </summary>
        public bool Result;

        /// <summary>
        /// OutLogs
        /// </summary>
        public List<FileInfo> OutLogs;

        /// <summary>
        /// LogsResult
        /// </summary>
        /// <param name="result"></param>
        /// <param name="outLogs"></param>
        public LogsResult(bool result, List<FileInfo> outLogs)
        {
            // Result tells whether the log folder was found; OutLogs holds the selected files and
            // is empty when it was not.
            Result = result;
            OutLogs = outLogs;
        }
    }
}
