/*
 * Checks the file loggers that write into CommonApplicationData. The Cmpc logger writes but cannot
 * switch files, the crash logger keeps its file on the first WriteToNewFile and moves on the next,
 * and cleanup deletes the oldest Cmpc logs. Each test tags its writes with a fresh GUID and finds
 * the files whose text holds it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Alvario.Modules.Logging.Tests
{
    public class FileLogTests
    {
        /// <summary>
        /// The logs in CommonApplicationData with the prefix whose text holds the given text.
        /// </summary>
        private static string[] FilesWith(string prefix, string text)
        {
            return Directory.GetFiles(Host.Common, prefix + "*.log").Where(file =>
            {
                // Opening with FileShare.ReadWrite lets a log that a logger still holds open for
                // writing be read.
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd().Contains(text);
                }
            }).ToArray();
        }

        [Fact]
        public void CmpcWritesItsLogAndCannotSwitchFiles()
        {
            var text = Guid.NewGuid().ToString();

            LoggerCmpc.Current.LogWarning(text, new Exception("cause"));

            Assert.NotEmpty(FilesWith("Cmpc_", text));
            Assert.Throws<NotSupportedException>(() => LoggerCmpc.Current.WriteToNewFile());
        }

        [Fact]
        public void CrashLogSwitchesFilesFromTheSecondCallOn()
        {
            var text = Guid.NewGuid().ToString();
            var logger = LoggersSCFFM.Current;

            logger.LogError("before " + text);
            // Taken before any WriteToNewFile call, so it names the file the logger writes to
            // first.
            var before = FilesWith("CrashCmpc_", "before " + text);
            logger.WriteToNewFile();
            logger.LogError("kept " + text);
            Thread.Sleep(1100);
            logger.WriteToNewFile();
            logger.LogError("moved " + text);

            Assert.NotEmpty(before);
            // The first WriteToNewFile call keeps the current file, so the kept text lands in
            // exactly the same files as the first text.
            Assert.Equal(before, FilesWith("CrashCmpc_", "kept " + text));
            Assert.Contains(FilesWith("CrashCmpc_", "moved " + text), file => !before.Contains(file));
        }

        [Fact]
        public void CleanupDeletesTheOldestCmpcLogsPast50MB()
        {
            // Together the two sparse files add 60 MB of Cmpc logs. Cleanup is expected to delete
            // the older one, a day older, and keep the newer.
            var newer = Host.Sparse(Path.Combine(Host.Common, "Cmpc_trim_newer.log"), 30 * 1024 * 1024, DateTime.Now.AddDays(-1));
            var older = Host.Sparse(Path.Combine(Host.Common, "Cmpc_trim_older.log"), 30 * 1024 * 1024, DateTime.Now.AddDays(-2));
            try
            {
                LoggerSetup.CleanupLogsCmpc();

                Assert.True(File.Exists(newer));
                Assert.False(File.Exists(older));
            }
            finally
            {
                // Deletes both files in any case so 60 MB never stays behind; File.Delete does
                // nothing for a file that is already gone.
                File.Delete(newer);
                File.Delete(older);
            }
        }
    }
}
