/*
 * Collects log files from one directory that match extension filters and file-name prefixes,
 * newest first, within a total size cap. The result flag is true whenever the directory exists,
 * even if no file matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alvario.Modules.Logging
{
    /// <summary>
    /// ProgrammLogBase
    /// </summary>
    public class ProgrammLogBase
    {
        protected LogsResult GetLogFiles(string strPathToLog, string[] strArrayPattern, string[] strArrayExtension, SearchOption searchOption, int maxSize)
        {
            var logsResult = new LogsResult(false, new List<FileInfo>());

            var dirInfo = new DirectoryInfo(strPathToLog);
            if (dirInfo.Exists)
            {
                var tempLogsResult = strArrayExtension.SelectMany(filter => dirInfo.GetFiles(filter, searchOption)).ToList();
                // Prefixes are matched case-insensitively, and files are sorted by creation time
                // separately within each prefix. A file matched by two prefixes or two filters is
                // listed once per match.
                tempLogsResult = strArrayPattern.SelectMany(pattern => tempLogsResult.Where(name => name.Name.StartsWith(pattern, StringComparison.OrdinalIgnoreCase)).OrderByDescending(file => file.CreationTime)).ToList();

                long tempSize = 0;
                tempLogsResult.ForEach(fileInfo =>
                {
                    tempSize = tempSize + fileInfo.Length;
                    // The first file is always kept even if it alone exceeds maxSize. Because the
                    // total only grows, every file after the cap is passed is skipped. With a cap
                    // of 25 MB and files of 10, 10 and 10 MB, the third file is dropped.
                    if (tempSize > maxSize)
                    {
                        if (logsResult.OutLogs.Count > 0) return;
                    }
                    logsResult.OutLogs.Add(fileInfo);
                });
                logsResult.Result = true;
            }
            return logsResult;
        }
    }
}
