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
            // Unlike the Cmpc logs, this matches a wildcard file pattern, bds-*.txt, and takes the
            // same Crash filter and 25 MB limit.
            return GetLogFiles(strPathToLog, new[] {"bds-*.txt"}, new[] {"Crash"}, SearchOption.TopDirectoryOnly, 25*1024*1024);
        }
    }
}
