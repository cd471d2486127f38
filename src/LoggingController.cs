/*
 * Writes analytics and diagnostic messages to the Windows event log while the application is in
 * debug mode. Initialize resolves IDebugModeOperation from the container. Run then creates five
 * LoggerEventLogs writers, one per source and all sharing one log name, but only if debug mode is
 * on. So Initialize must come before Run, and until Run finds debug mode on, every logging method
 * writes nothing. The analytics methods also check debug mode and a per-channel enable flag on
 * each call. They build text from the event's hit or Mixpanel type and fields, add the caller's
 * message on a new line, and pass it to the matching writer.
 */
using System;
using System.Diagnostics;
using System.Text;
using Unity;
using Alvario.Infrastructure;
using Alvario.Infrastructure.Interfaces;
using Alvario.Modules.Logging.EnumUtilsTools;
using Alvario.Modules.Logging.Log;

namespace Alvario.Modules.Logging
{
    internal class LoggingController : ILoggingOperation, IController
    {
        /// <summary>
        /// The _container.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// GoogleAnalyticsLogging
        /// </summary>
        private LoggerEventLogs GoogleAnalyticsLogging { get; set; }

        /// <summary>
        /// DataHubLogging
        /// </summary>
        private LoggerEventLogs DataHubLogging { get; set; }
        
        /// <summary>
        /// MixpanelLogging
        /// </summary>
        private LoggerEventLogs MixpanelLogging { get; set; }

        /// <summary>
        /// InfoLogging
        /// </summary>
        private LoggerEventLogs InfoLogging { get; set; }
        
        /// <summary>
        /// ExceptionLogging
        /// </summary>
        /// <value>
        /// The exception logging.
        /// </value>
        private LoggerEventLogs ExceptionLogging { get; set; }

        /// <summary>
        /// _debugModeOperation
        /// </summary>
        private IDebugModeOperation _debugModeOperation;

        /// <summary>
        /// Only stores the container; nothing is resolved until Initialize runs.
        /// </summary>
        public LoggingController(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // Every logging call reads this; while it is null, Run creates no writers and the
            // analytics methods return without writing.
            _debugModeOperation = _container.Resolve<IDebugModeOperation>();
        }

        public void Run()
        {
            if (_debugModeOperation != null)
            {
                // Debug mode is read once here to decide whether writers exist; later calls read
                // it again, so switching it off stops analytics output but switching it on after
                // Run still writes nothing.
                if (_debugModeOperation.IsDebugMode)
                {
                    // Each constructor registers its event source if it is missing. Exceptions
                    // from that are not caught here, so a failure leaves this and all later
                    // writers unset.
                    GoogleAnalyticsLogging = new LoggerEventLogs(LoggingRegistry.LOGGING_SOURCE_GOOGLE_ANALYTICS, LoggingRegistry.LOGGING_LOG_NAME, EventLogEntryType.Information);

                    DataHubLogging = new LoggerEventLogs(LoggingRegistry.LOGGING_SOURCE_DATA_HUB_ANALYTICS, LoggingRegistry.LOGGING_LOG_NAME, EventLogEntryType.Information);

                    MixpanelLogging = new LoggerEventLogs(LoggingRegistry.LOGGING_SOURCE_MIXPANEL, LoggingRegistry.LOGGING_LOG_NAME, EventLogEntryType.Information);

                    // The exception writer is the only one using the Error entry type; the other
                    // four use Information.
                    ExceptionLogging = new LoggerEventLogs(LoggingRegistry.LOGGING_SOURCE_EXCEPTION, LoggingRegistry.LOGGING_LOG_NAME, EventLogEntryType.Error);

                    InfoLogging = new LoggerEventLogs(LoggingRegistry.LOGGING_SOURCE_INFO, LoggingRegistry.LOGGING_LOG_NAME, EventLogEntryType.Information);
                }
            }
        }

        /// <summary>
        /// Loggings the ga.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LoggingGa(String message)
        {
            if (_debugModeOperation != null)
            {
                if (_debugModeOperation.IsDebugMode)
                {
                    // This flag gates both Google Analytics methods and is read on every call, so
                    // changing it takes effect without calling Run again.
                    if (_debugModeOperation.LoadIsEnableGaLog)
                    {
                        if (GoogleAnalyticsLogging != null)
                        {
                            GoogleAnalyticsLogging.Log(message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loggings the ga.
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        public void LoggingGoogleAnalytics(IAnalyticsEvent analyticsEvent, String message)
        {
            if (_debugModeOperation != null)
            {
                if (_debugModeOperation.IsDebugMode)
                {
                    if (_debugModeOperation.LoadIsEnableGaLog)
                    {
                        // For a Screenview hit the text becomes "Screenview - " plus the screen
                        // text. An Event hit gives "Event - category - action - label - value",
                        // with category and action turned to text by stringValueOf. The message is
                        // then added on the next line.
                        var data = analyticsEvent.Hit.ToString();
                        switch (analyticsEvent.Hit)
                        {
                            case HitType.Screenview:
                                data = data + " - " + analyticsEvent.Screens.stringValueOf();
                                break;
                            case HitType.Event:
                                data = data + " - " + analyticsEvent.Category.stringValueOf() + " - " +
                                       analyticsEvent.Action.stringValueOf() + " - " + analyticsEvent.Label + " - " +
                                       analyticsEvent.Value;
                                break;
                            // These known hit types log only the hit name followed by the message.
                            case HitType.Transaction:
                                break;
                            case HitType.Exception:
                                break;
                            case HitType.Social:
                                break;
                            case HitType.Item:
                                break;
                            case HitType.Timing:
                                break;
                            case HitType.Pageview:
                                break;
                            default:
                                // A HitType value outside the listed cases throws here, before Log
                                // is called, so the exception reaches the caller instead of being
                                // caught by the writer.
                                throw new ArgumentOutOfRangeException();
                        }
                        data = data + Environment.NewLine + message;
                        // The writer is null when Run found debug mode off, even if the flags are
                        // on now.
                        if (GoogleAnalyticsLogging != null)
                        {
                            GoogleAnalyticsLogging.Log(data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loggings the gata hub.
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        public void LoggingGataHub(IAnalyticsEvent analyticsEvent, String message)
        {
            // Builds the same text as LoggingGoogleAnalytics, but it is gated by
            // LoadIsEnableDataHubLog and written to the DataHub source.
            if (_debugModeOperation != null)
            {
                if (_debugModeOperation.IsDebugMode)
                {
                    if (_debugModeOperation.LoadIsEnableDataHubLog)
                    {
                        // analyticsEvent is dereferenced before any writer check, so it must not
                        // be null even when no writer exists.
                        var data = analyticsEvent.Hit.ToString();
                        switch (analyticsEvent.Hit)
                        {
                            case HitType.Screenview:
                                data = data + " - " + analyticsEvent.Screens.stringValueOf();
                                break;
                            case HitType.Event:
                                data = data + " - " + analyticsEvent.Category.stringValueOf() + " - " +
                                       analyticsEvent.Action.stringValueOf() + " - " + analyticsEvent.Label + " - " +
                                       analyticsEvent.Value;
                                break;
                            case HitType.Transaction:
                                break;
                            case HitType.Exception:
                                break;
                            case HitType.Social:
                                break;
                            case HitType.Item:
                                break;
                            case HitType.Timing:
                                break;
                            case HitType.Pageview:
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                        data = data + Environment.NewLine + message;
                        if (DataHubLogging != null)
                        {
                            DataHubLogging.Log(data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logging MixPanel
        /// </summary>
        /// <param name="analyticsEvent">Analytics Event</param>
        /// <param name="message">The message.</param>
        public void LoggingMixPanel(IAnalyticsEvent analyticsEvent, String message)
        {
            if (_debugModeOperation != null)
            {
                if (_debugModeOperation.IsDebugMode)
                {
                    if (_debugModeOperation.LoadIsEnableMixpanelLog)
                    {
                        // Track adds three "property - value" lines, People adds one, and None
                        // adds nothing. For example, Track gives "Track", then "p1 - v1", "p2 -
                        // v2", "p3 - v3" and the message, each on its own line.
                        var data = analyticsEvent.MixpanelEvent.ToString();
                        switch (analyticsEvent.MixpanelEvent)
                        {
                            case MixpanelEventAnalytics.Track:
                                data = data + Environment.NewLine + analyticsEvent.MixpanelProperty + " - " +
                                       analyticsEvent.MixpanelValue;
                                data = data + Environment.NewLine + analyticsEvent.MixpanelSecondProperty + " - " +
                                       analyticsEvent.MixpanelSecondValue;
                                data = data + Environment.NewLine + analyticsEvent.MixpanelThirdProperty + " - " +
                                       analyticsEvent.MixpanelThirdValue;
                                break;
                            case MixpanelEventAnalytics.People:
                                data = data + Environment.NewLine + analyticsEvent.MixpanelProperty + " - " +
                                       analyticsEvent.MixpanelValue;
                                break;
                            case MixpanelEventAnalytics.None:
                                break;
                            default:
                                // A Mixpanel event type outside the three handled values throws to
                                // the caller.
                                throw new ArgumentOutOfRangeException();
                        }
                        data = data + Environment.NewLine + message;
                        if (MixpanelLogging != null)
                        {
                            MixpanelLogging.Log(data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// LoggingInfo
        /// </summary>
        /// <param name="message"></param>
        public void LoggingInfo(String message)
        {
            // There is no debug-mode check here, but InfoLogging exists only if Run found debug
            // mode on, so info logging is limited to debug mode as well.
            if (InfoLogging != null)
            {
                InfoLogging.Log(message);
            }
        }

        /// <summary>
        /// LoggingException
        /// </summary>
        /// <param name="exception"></param>
        public void LoggingException(Exception exception)
        {
            if (ExceptionLogging != null)
            {
                // Only the message chain is logged, not stack traces, as an Error entry.
                ExceptionLogging.Log(GetExceptionMessageStack(exception));
            }
        }

        #region Method

        /// <summary>
        /// Gets the exception message stack.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        private string GetExceptionMessageStack(Exception e)
        {
            // Recurses to the innermost exception first, so lines run from innermost to outermost.
            // For an exception A wrapping B, the output is "Inner Message: B" then "Inner Message:
            // A", each followed by a newline; an exception with no inner one returns a single line
            // with no trailing newline.
            if (e.InnerException != null)
            {
                StringBuilder s = new StringBuilder();
                s.AppendLine(this.GetExceptionMessageStack(e.InnerException));
                s.AppendLine("Inner Message: " + e.Message);
                return s.ToString();
            }
            else
            {
                return "Inner Message: " + e.Message;
            }
        }

        /// <summary>
        /// Gets the exception call stack.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        private string GetExceptionCallStack(Exception e)
        {
            // Same innermost-first order as GetExceptionMessageStack, with a "----------" line
            // between stack traces. An exception that was never thrown has no stack trace, which
            // gives an empty line.
            if (e.InnerException != null)
            {
                StringBuilder s = new StringBuilder();
                s.AppendLine(this.GetExceptionCallStack(e.InnerException));
                s.AppendLine("----------");
                s.AppendLine(e.StackTrace);
                return s.ToString();
            }
            else
            {
                return e.StackTrace;
            }
        }

        /// <summary>
        /// Gets the system up time.
        /// </summary>
        /// <returns></returns>
        private static TimeSpan GetSystemUpTime()
        {
            // The first NextValue call primes the counter; the second call's reading, in seconds,
            // is turned into a TimeSpan.
            PerformanceCounter upTime = new PerformanceCounter("System", "System Up Time");
            upTime.NextValue();
            return TimeSpan.FromSeconds(upTime.NextValue());
        }

        #endregion

    }

}
