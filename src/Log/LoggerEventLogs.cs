using System;
using System.Diagnostics;

namespace Alvario.Modules.Logging.Log
{
    /// <summary>
    /// LoggerEventLogs
    /// </summary>
    public class LoggerEventLogs
    {
        /// <summary>
        /// The _source.
        /// </summary>
        private string _source;

        /// <summary>
        /// The _entry type.
        /// </summary>
        private EventLogEntryType _entryType;

        /// <summary>
        /// Bound to one log name and source for its whole life; every write uses the entry type
        /// fixed at construction.
        /// </summary>
        private EventLog _eventLog;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerEventLogs" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="logName">Name of the log.</param>
        /// <param name="entryType">Type of the entry.</param>
        public LoggerEventLogs(string source, String logName, EventLogEntryType entryType)
        {
            _source = source;
            _entryType = entryType;
            // The source must be registered before the EventLog is given it, or writes under it
            // fail.
            this.RegisterLog(source, logName);
            _eventLog = new EventLog(logName);
            _eventLog.Source = _source;
        }

        /// <summary>
        /// The log.
        /// Writes the input message to the event log.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Log(string message)
        {
            try
            {
                // Write failures, such as a message too long or missing rights, are swallowed so
                // logging never breaks the caller.
                _eventLog.WriteEntry(message, _entryType);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The register log.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="logName">Name of the log.</param>
        private void RegisterLog(string source, string logName)
        {
            // Creating a source needs administrator rights, and a new source may not be usable
            // until the event log service picks it up.
            if (!EventLog.SourceExists(source))
            {
                EventLog.CreateEventSource(source, logName);
            }
        }
    }
}
