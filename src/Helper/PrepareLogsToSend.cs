/*
 * Gathers log files from four log sources, copies them into per-source subfolders of a fresh
 * temporary folder, and packs the copies into a single gzip archive. GetZipLogs drives the flow:
 * it calls GetLogFilesAndSaveToTempFolder, which calls SaveLogFiles once for each source, and then
 * passes the merged list of copies to Filesaver. Every step reports success through a LogsResult
 * flag, so a failed source is skipped without stopping the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvario.UI.SL.Logging;

namespace Alvario.Modules.Logging.Helper
{
    public class PrepareLogsToSend : IPrepareLogsToSend
    {
        #region Constructors and Destructors

        /// <summary>
        /// The constructor sets up the default sources and saver. They are settable properties, so
        /// they can be swapped before any method is called.
        /// </summary>
        public PrepareLogsToSend()
        {
            Filesaver = new Filesaver();
            CrashProgrammLogs = new CrashProgrammLogs();
            OldProgrammLogs = new OldProgrammLogs();
            CmpcProgrammLogs = new CmpcProgrammLogs();
            ScffmProgrammLogs = new ScffmProgrammLogs();
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public ILogManager CrashProgrammLogs { get; set; }

        public ILogManager OldProgrammLogs { get; set; }

        public ILogManager CmpcProgrammLogs { get; set; }

        public ILogManager ScffmProgrammLogs { get; set; }

        public IFilesaver Filesaver { get; set; }

        #endregion Public Properties

        #region Public Methods

        public string GetZipLogs()
        {
            var strResult = string.Empty;

            // A new GUID folder under the system temp path keeps each run's copies apart from
            // earlier runs.
            var tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            var logsResult = GetLogFilesAndSaveToTempFolder(tempPath);

            // The archive is built only if at least one source succeeded. Otherwise the method
            // returns an empty string and skips the cleanup below.
            if (logsResult.Result)
            {
                // The archive gets its own GUID name in the temp root, outside the folder that is
                // deleted next, so it survives that deletion.
                var zipResult = Filesaver.SaveToGz(Path.GetTempPath(), Guid.NewGuid().ToString(), logsResult.OutLogs);

                if (zipResult.Result)
                {
                    strResult = zipResult.Path;
                }

                // Failing to delete the folder does not change the result, because the archive
                // path has already been chosen.
                try
                {
                    Directory.Delete(tempPath, true);
                }
                catch (Exception)
                {
                    // Если браузер не отпустил файлы и их нельзя удалить то мы не обрабатываем это исключение
                }
            }

            return strResult;
        }

        public LogsResult GetLogFilesAndSaveToTempFolder(string strTempFolderPath)
        {
            var logsResult = new LogsResult(false, new List<FileInfo>());

            // Each source first finds its log folder, then lists its files, and then the files are
            // copied into the subfolder named after that source.
            var listResults = new List<LogsResult>
                                  {
                                      SaveLogFiles(
                                          strTempFolderPath,
                                          SystemConstants.CrashFolderName,
                                          CrashProgrammLogs.GetLogFiles(CrashProgrammLogs.GetLogPath())),
                                      SaveLogFiles(
                                          strTempFolderPath,
                                          SystemConstants.SmartConstructorFolderName,
                                          OldProgrammLogs.GetLogFiles(OldProgrammLogs.GetLogPath())),
                                      SaveLogFiles(
                                          strTempFolderPath,
                                          SystemConstants.CmpcFolderName,
                                          CmpcProgrammLogs.GetLogFiles(CmpcProgrammLogs.GetLogPath())),
                                      SaveLogFiles(
                                          strTempFolderPath,
                                          SystemConstants.ScffmFolderName,
                                          ScffmProgrammLogs.GetLogFiles(ScffmProgrammLogs.GetLogPath()))
                                  };

            listResults.ForEach(
                result =>
                {
                    if (result.Result)
                    {
                        logsResult.OutLogs = MergeList(logsResult.OutLogs, result.OutLogs);
                    }
                });

            // The result is true if any single source succeeded. For example, if the crash source
            // copies 2 files and the other three fail, the result is true with those 2 copies. A
            // source that succeeds with no files also counts, so the result can be true with an
            // empty list.
            logsResult.Result = listResults.Any(item => item.Result);

            return logsResult;
        }

        #endregion Public Methods

        #region Methods

        private List<FileInfo> MergeList(List<FileInfo> firstList, List<FileInfo> secondList)
        {
            // Union removes duplicate entries and keeps the order in which they first appear.
            return firstList.Union(secondList).ToList();
        }

        public LogsResult SaveLogFiles(string strPathForSave, string strFolderName, LogsResult inputLogsResult)
        {
            strPathForSave = Path.Combine(strPathForSave, strFolderName);

            var logsResult = new LogsResult(false, new List<FileInfo>());

            // A source that succeeds but has no files counts as a success, and no subfolder is
            // created for it.
            if (inputLogsResult.Result)
            {
                if (inputLogsResult.OutLogs.Count == 0)
                {
                    logsResult.Result = true;
                    return logsResult;
                }
            }

            if (inputLogsResult.Result)
            {
                if (!Directory.Exists(strPathForSave))
                {
                    Directory.CreateDirectory(strPathForSave);
                }

                inputLogsResult.OutLogs.ForEach(
                    fileInfo =>
                        {
                            try
                            {
                                if (fileInfo.Exists)
                                {
                                    // CopyTo without overwrite throws if a file with the same name
                                    // is already in the target folder. The catch then retries once
                                    // and skips the file if that also fails.
                                    logsResult.OutLogs.Add(fileInfo.CopyTo(Path.Combine(strPathForSave, fileInfo.Name)));
                                }
                            }
                            catch (Exception)
                            {
                                // Если файл открыт, то пытаемся повторно его скопировать,
                                // а если опять не получается опять то просто пропускаем
                                try
                                {
                                    if (fileInfo.Exists)
                                    {
                                        logsResult.OutLogs.Add(fileInfo.CopyTo(Path.Combine(strPathForSave, fileInfo.Name)));
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        });

                // The returned list holds the copies in the temp folder, not the originals, and
                // the result is true only if at least one copy was made.
                if (logsResult.OutLogs.Count > 0)
                {
                    logsResult.Result = true;
                }
            }

            return logsResult;
        }

        #endregion Methods
    }
}
