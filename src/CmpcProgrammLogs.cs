namespace Alvario.Modules.Logging
{
    using System;
    using System.IO;

    public class CmpcProgrammLogs : ProgrammLogBase, ILogManager
    {
        public string GetLogPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\";
        }

        public LogsResult GetLogFiles(string strPathToLog)
        {
            // Reads the Cmpc_*.log files from the folder given by the caller, top folder only,
            // with a 25 MB (25*1024*1024 = 26214400 bytes) limit.
            return GetLogFiles(strPathToLog, new[] {"Cmpc_"}, new[] {"*.log"}, SearchOption.TopDirectoryOnly, 25*1024*1024);
        }
    }
}
