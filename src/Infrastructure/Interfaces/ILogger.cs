using System;

namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// A file logger with one method a level, each with or without an exception.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Moves the writes to a new file.
        /// </summary>
        void WriteToNewFile();

        void LogDebug(string message);

        void LogDebug(string message, Exception exception);

        void LogError(string message);

        void LogError(string message, Exception exception);

        void LogFatal(string message);

        void LogFatal(string message, Exception exception);

        void LogInfo(string message);

        void LogInfo(string message, Exception exception);

        void LogWarning(string message);

        void LogWarning(string message, Exception exception);
    }
}
