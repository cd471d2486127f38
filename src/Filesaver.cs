namespace Alvario.Modules.Logging
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;

    using Microsoft.Win32.SafeHandles;

    public class Filesaver : IFilesaver
    {
        // Use interop to call the CreateFile function.
        // For more information about CreateFile,
        // see the unmanaged MSDN reference library.
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern SafeFileHandle CreateFile(string lpFileName,
                                                        int dwDesiredAccess,
                                                        FileShare dwShareMode,
                                                        IntPtr securityAttrs,
                                                        FileMode dwCreationDisposition,
                                                        int dwFlagsAndAttributes,
                                                        IntPtr hTemplateFile);

        /// <summary>
        /// Zips every listed log that is non-empty and can be opened exclusively; a file that fails
        /// is skipped and the archive is still written. Result is true once the archive is closed,
        /// even if no file went in.
        /// </summary>
        public ZipWithLogsResult SaveToGz(string strPathToSave, string strFileName, List<FileInfo> logList)
        {
            var zipResult = new ZipWithLogsResult(false, string.Empty);
            if (!Directory.Exists(strPathToSave))
            {
                Directory.CreateDirectory(strPathToSave);
            }

            zipResult.Path = Path.Combine(strPathToSave, strFileName + ".zip");
            // File.Create overwrites an existing zip with the same name.
            using (var s = new ZipOutputStream(File.Create(zipResult.Path)))
            {
                foreach (var item in logList)
                {
                    try
                    {
                        if (item.DirectoryName != null)
                        {
                            // Files still held open by another writer, such as the active log,
                            // fail here and are left out of the archive.
                            if (CanGetFullAccess(item.FullName))
                            {
                                if (item.Length > 0)
                                {
                                    // Default entry name is the bare file name, plus one for the
                                    // separator unless the directory already ends in a backslash.
                                    // Example: "C:\Logs" gives offset 8, so "C:\Logs\a.log"
                                    // becomes "a.log".
                                    int folderOffset = item.DirectoryName.Length + (item.DirectoryName.EndsWith("\\") ? 0 : 1);
                                    if (item.Directory != null)
                                    {
                                        // When the directory has a parent, the offset is taken
                                        // from the parent instead, so the entry keeps its own
                                        // folder name, e.g. "Logs/a.log".
                                        if (item.Directory.Parent != null)
                                        {
                                            var fulldir = item.Directory.Parent.FullName;
                                            folderOffset = fulldir.Length + (fulldir.EndsWith("\\") ? 0 : 1);

                                        }
                                    }

                                    CompressFile(item.FullName, s, folderOffset);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // Finish writes the zip central directory; without it the archive cannot be read.
                s.Finish();
                s.Close();
                zipResult.Result = true;
            }

            return zipResult;
        }

        private void CompressFile(string filename, ZipOutputStream zipStream, int folderOffset)
        {
            var fi = new FileInfo(filename);
            // CleanName turns backslashes into forward slashes and drops the drive part, as the
            // zip format expects.
            string entryName = ZipEntry.CleanName(filename.Substring(folderOffset)); // Makes the name in zip based on the folder
            var newEntry = new ZipEntry(entryName);
            newEntry.DateTime = fi.LastWriteTime; // Note the zip format stores 2 second granularity

            // To permit the zip to be unpacked by built-in extractor in WinXP and Server2003, WinZip 8, Java, and other older code,
            // you need to do one of the following: Specify UseZip64.Off, or set the Size.
            // If the file may be bigger than 4GB, or you do not need WinXP built-in compatibility, you do not need either,
            // but the zip will be in Zip64 format which not all utilities can understand.
            newEntry.Size = fi.Length;

            zipStream.PutNextEntry(newEntry);

            // Zip the file in buffered chunks
            // the "using" will close the stream even if an exception occurs
            var buffer = new byte[4096];
            using (FileStream streamReader = File.OpenRead(filename))
            {
                StreamUtils.Copy(streamReader, zipStream, buffer);
            }

            zipStream.CloseEntry();
        }

        public static bool CanGetFullAccess(string fileName)
        {
            try
            {
                // Fails by throwing, which the catch below turns into false.
                new FileIOPermission(FileIOPermissionAccess.AllAccess, new[] {fileName}).Demand();

                // obtain handle to file
                // Filemode.Open fails if file does not already exist, which you should already know.
                // GENERIC_ALL is won't work... "Generic" access rights cannot be mapped for a file or directory object; they must be specified in directory or file-specific terms.
                SafeFileHandle handle = CreateFile(fileName,
                                                   unchecked((int) 0xC0000000),
                                                   FileShare.None,
                                                   IntPtr.Zero,
                                                   FileMode.Open,
                                                   0x00100000,
                                                   IntPtr.Zero);

                // an invalid handle means the file cannot be opened exclusively
                if (handle.IsInvalid)
                {
                    handle.Close();
                    return false;
                }

                handle.Close();
                return true;
            }
            catch
            {
                // Any failure, including a denied permission demand, counts as no access.
                return false;
            }
        }

    }
}
