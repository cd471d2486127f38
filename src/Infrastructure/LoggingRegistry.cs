namespace Alvario.Infrastructure
{
    /// <summary>
    /// The event log and the sources that the logging module writes to.
    /// </summary>
    public static class LoggingRegistry
    {
        public const string LOGGING_LOG_NAME = "AlvarioLogging";

        public const string LOGGING_SOURCE_GOOGLE_ANALYTICS = "Alvario.GoogleAnalytics";

        public const string LOGGING_SOURCE_DATA_HUB_ANALYTICS = "Alvario.DataHub";

        public const string LOGGING_SOURCE_MIXPANEL = "Alvario.Mixpanel";

        public const string LOGGING_SOURCE_EXCEPTION = "Alvario.Exception";

        public const string LOGGING_SOURCE_INFO = "Alvario.Info";
    }
}
