/*
 * Checks how logs are gathered and zipped for sending. Filesaver zips a list of files under one
 * folder name, CmpcProgrammLogs picks the newest Cmpc logs of a folder, and PrepareLogsToSend
 * collects four sources into one zip with a folder each. The zips are read back with SharpZipLib
 * to compare entry names and text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvario.Modules.Logging.Helper;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Alvario.Modules.Logging.Tests
{
    public class LogsToSendTests
    {
        /// <summary>
        /// The zip's entries, name to text.
        /// </summary>
        private static Dictionary<string, string> ReadZip(string path)
        {
            using (var zip = new ZipFile(path))
            {
                // Each entry's stream is read to its end while the ZipFile is still open, since
                // ToDictionary runs at once.
                return zip.Cast<ZipEntry>().ToDictionary(
                    entry => entry.Name,
                    entry => new StreamReader(zip.GetInputStream(entry)).ReadToEnd());
            }
        }

        [Fact]
        public void SaveToGzZipsTheNonEmptyFilesUnderTheirFolder()
        {
            var root = Host.NewFolder();
            var logs = Directory.CreateDirectory(Path.Combine(root, "logs")).FullName;
            File.WriteAllText(Path.Combine(logs, "a.log"), "first");
            File.WriteAllText(Path.Combine(logs, "b.log"), "second");
            File.WriteAllText(Path.Combine(logs, "empty.log"), "");
            // The list mixes two files with text, an empty file and a file that does not exist;
            // only the two with text are expected in the zip.
            var list = new[] { "a.log", "b.log", "empty.log", "missing.log" }.Select(name => new FileInfo(Path.Combine(logs, name))).ToList();

            var result = new Filesaver().SaveToGz(root, "logs", list);

            Assert.True(result.Result);
            // Entry names are the folder name, a slash and the file name, as in "logs/a.log".
            Assert.Equal(new Dictionary<string, string> { { "logs/a.log", "first" }, { "logs/b.log", "second" } }, ReadZip(result.Path));
        }

        [Fact]
        public void SourceTakesItsNewestFilesUpTo25MB()
        {
            var folder = Host.NewFolder();
            var now = DateTime.Now;
            // Only Cmpc_ names ending in .log count, so CrashCmpc_c.log and Cmpc_d.txt are left
            // out although they are newer.
            Host.Sparse(Path.Combine(folder, "Cmpc_a.log"), 1, now.AddMinutes(-3));
            Host.Sparse(Path.Combine(folder, "Cmpc_b.log"), 1, now.AddMinutes(-2));
            Host.Sparse(Path.Combine(folder, "CrashCmpc_c.log"), 1, now.AddMinutes(-1));
            Host.Sparse(Path.Combine(folder, "Cmpc_d.txt"), 1, now.AddMinutes(-1));
            var source = new CmpcProgrammLogs();

            // Newest comes first: b, two minutes old, comes before a, three minutes old.
            Assert.Equal(new[] { "Cmpc_b.log", "Cmpc_a.log" }, source.GetLogFiles(folder).OutLogs.Select(file => file.Name));

            // A 30 MB file that is newest is taken alone, and none of the older files is added
            // after it.
            Host.Sparse(Path.Combine(folder, "Cmpc_big.log"), 30 * 1024 * 1024, now);

            Assert.Equal(new[] { "Cmpc_big.log" }, source.GetLogFiles(folder).OutLogs.Select(file => file.Name));
        }

        [Fact]
        public void GetZipLogsZipsEachSourceIntoItsFolder()
        {
            var name = Guid.NewGuid().ToString("N");
            var work = Host.NewFolder();
            File.WriteAllText(Path.Combine(work, "bds-" + name + ".txt"), "crash");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(work, "Logs")).FullName, "MILEZO_" + name + ".log"), "old");
            var cmpc = Path.Combine(Host.Common, "Cmpc_" + name + ".log");
            File.WriteAllText(cmpc, "cmpc");
            var scffm = Path.Combine(Directory.CreateDirectory(Path.Combine(Host.Common, "logs")).FullName, "MILEZO_" + name + ".log");
            File.WriteAllText(scffm, "scffm");
            // Listed before the call, to check afterwards that GetZipLogs leaves no new folder in
            // the temp folder.
            var tempFolders = Directory.GetDirectories(Path.GetTempPath());
            var previous = Directory.GetCurrentDirectory();
            try
            {
                // The crash and old logs are read relative to the working folder, so the test
                // moves into a folder of its own.
                Directory.SetCurrentDirectory(work);

                var entries = ReadZip(new PrepareLogsToSend().GetZipLogs());

                // Each source lands under its folder: bds- text files of the working folder under
                // Crash, MILEZO_ logs of its Logs folder under SmartConstructor, Cmpc_ logs of
                // CommonApplicationData under Cmpc, and MILEZO_ logs of its logs folder under
                // Scffm.
                Assert.Equal("crash", entries["Crash/bds-" + name + ".txt"]);
                Assert.Equal("old", entries["SmartConstructor/MILEZO_" + name + ".log"]);
                Assert.Equal("cmpc", entries["Cmpc/Cmpc_" + name + ".log"]);
                Assert.Equal("scffm", entries["Scffm/MILEZO_" + name + ".log"]);
                Assert.Equal(tempFolders.OrderBy(f => f), Directory.GetDirectories(Path.GetTempPath()).OrderBy(f => f));
            }
            finally
            {
                // Restores the working folder even when an assertion fails, because later tests
                // share it, and removes the files put in CommonApplicationData.
                Directory.SetCurrentDirectory(previous);
                File.Delete(cmpc);
                File.Delete(scffm);
            }
        }
    }
}
