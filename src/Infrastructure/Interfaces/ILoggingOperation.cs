using System;

namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// Writes analytics, info and exception text to the event log.
    /// </summary>
    public interface ILoggingOperation
    {
        /// <summary>
        /// Writes a Google Analytics text.
        /// </summary>
        /// <param name="message">The message.</param>
        void LoggingGa(String message);

        /// <summary>
        /// Writes a Google Analytics event with its text.
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        void LoggingGoogleAnalytics(IAnalyticsEvent analyticsEvent, String message);

        /// <summary>
        /// Writes a data hub event with its text.
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        void LoggingGataHub(IAnalyticsEvent analyticsEvent, String message);

        /// <summary>
        /// Writes a Mixpanel event with its text.
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        void LoggingMixPanel(IAnalyticsEvent analyticsEvent, String message);

        /// <summary>
        /// Writes an information text.
        /// </summary>
        /// <param name="message">The message.</param>
        void LoggingInfo(String message);

        /// <summary>
        /// Writes the messages of an exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        void LoggingException(Exception exception);
    }
}
