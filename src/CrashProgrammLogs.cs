namespace Alvario.Modules.Logging
{
    using System.IO;

    public class CrashProgrammLogs : ProgrammLogBase, ILogManager
    {
        public string GetLogPath()
        {
            // Depends on the process working directory at call time, not on a fixed folder.
            return Directory.GetCurrentDirectory();
        }

        public LogsResult GetLogFiles(string strPathToLog)
        {
            // Unlike the Cmpc logs, this takes the bds-*.txt files, with the same 25 MB limit.
            return GetLogFiles(strPathToLog, new[] {"bds-"}, new[] {"*.txt"}, SearchOption.TopDirectoryOnly, 25*1024*1024);
        }
    }
}
