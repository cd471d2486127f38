/*
 * These are the contracts used by the log collector: one lists a source's log folder and its
 * files, the other packs a list of files into gzip.
 */
using System.Collections.Generic;
using System.IO;

namespace Alvario.Modules.Logging
{
    public interface IFilesaver
    {
        #region Public Methods

        ZipWithLogsResult SaveToGz(string strPathToSave, string strFileName, List<FileInfo> logList);

        #endregion Public Methods
    }

    public interface ILogManager
    {
        #region Public Methods

        string GetLogPath();

        LogsResult GetLogFiles(string strPathToLog);

        #endregion Public Methods
    }
}
