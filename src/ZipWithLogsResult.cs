using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Alvario.Modules.Logging
{
    /// <summary>
    /// Logs
    /// </summary>
    public struct ZipWithLogsResult
    {
        /// <summary>
        /// Result
        /// </summary>
        public bool Result;

        /// <summary>
        /// Path
        /// </summary>
        public string Path;

        /// <summary>
        /// ZipWithLogsResult
        /// </summary>
        /// <param name="result"></param>
        /// <param name="path"></param>
        public ZipWithLogsResult(bool result, string path)
        {
            // Result reports success; Path holds the location of the produced zip.
            Result = result;
            Path = path;
        }
    }
}
