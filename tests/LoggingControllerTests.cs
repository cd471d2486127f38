/*
 * Checks the logging module through the event log. It loads the module into a Unity container as
 * the host does, then checks the source and text that each analytics call writes, the entry types
 * of info and exception text, and how debug mode and the GA setting gate the writes. Each test
 * marks its messages with a new GUID and reads back only the entries holding it, because the event
 * log is shared between runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Alvario.Infrastructure;
using Alvario.Infrastructure.Interfaces;
using Unity;
using Xunit;

namespace Alvario.Modules.Logging.Tests
{
    public class LoggingControllerTests
    {
        /// <summary>
        /// All four settings are on, so no write is gated off.
        /// </summary>
        private static readonly DebugMode AllOn = new DebugMode
        {
            IsDebugMode = true,
            LoadIsEnableGaLog = true,
            LoadIsEnableDataHubLog = true,
            LoadIsEnableMixpanelLog = true
        };

        [Fact]
        public void ModuleLoadsAsTheHostLoadsIt()
        {
            var container = new UnityContainer();
            // The host registers its debug settings before loading the module, as the example
            // program does.
            container.RegisterInstance<IDebugModeOperation>(AllOn);
            new LoggingModule().Register(container);

            var logging = container.Resolve<ILoggingOperation>();
            // ILoggingOperation is registered as one shared instance, so each Resolve gives back
            // the same object.
            Assert.Same(logging, container.Resolve<ILoggingOperation>());

            // The logging service is also the IController, and Initialize comes before Run.
            var controller = (IController)logging;
            controller.Initialize();
            controller.Run();
            var text = Guid.NewGuid().ToString();
            logging.LoggingInfo(text);

            // Exactly one entry holds the GUID, so the write is neither lost nor repeated.
            Assert.Single(Host.Entries(text));
        }

        [Fact]
        public void AnalyticsTextGoesToItsSource()
        {
            var logging = Host.Start(AllOn);
            var text = Guid.NewGuid().ToString();
            var screenview = new AnalyticsEvent { Hit = HitType.Screenview, Screens = TestScreen.Start };
            var eventHit = new AnalyticsEvent
            {
                Hit = HitType.Event,
                Category = TestScreen.Start,
                Action = TestScreen.Plain,
                Label = "label",
                Value = 7
            };
            var track = new AnalyticsEvent
            {
                MixpanelEvent = MixpanelEventAnalytics.Track,
                MixpanelProperty = "p1",
                MixpanelValue = "v1",
                MixpanelSecondProperty = "p2",
                MixpanelSecondValue = "v2",
                MixpanelThirdProperty = "p3",
                MixpanelThirdValue = "v3"
            };

            logging.LoggingGa("ga " + text);
            logging.LoggingGoogleAnalytics(screenview, "screen " + text);
            logging.LoggingGoogleAnalytics(eventHit, "event " + text);
            logging.LoggingGataHub(screenview, "hub " + text);
            logging.LoggingMixPanel(track, "mixpanel " + text);

            var nl = Environment.NewLine;
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_GOOGLE_ANALYTICS, Host.Entries("ga " + text).Single().Source);
            // A Screenview entry is hit type, dash, the screen's Description, then a new line and
            // the text; TestScreen.Start gives "Screenview - Start screen".
            Assert.Contains("Screenview - Start screen" + nl + "screen " + text, Host.Entries("screen " + text).Single().Message);
            // An Event entry puts hit, category, action, label and value between dashes. Start
            // gives its Description "Start screen", Plain has none and gives its name, and Value 7
            // prints as 7.
            Assert.Contains("Event - Start screen - Plain - label - 7" + nl + "event " + text, Host.Entries("event " + text).Single().Message);
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_DATA_HUB_ANALYTICS, Host.Entries("hub " + text).Single().Source);
            var mixpanel = Host.Entries("mixpanel " + text).Single();
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_MIXPANEL, mixpanel.Source);
            // A Mixpanel entry gives the event type, then each property with its value on its own
            // line, then the text.
            Assert.Contains("Track" + nl + "p1 - v1" + nl + "p2 - v2" + nl + "p3 - v3" + nl + "mixpanel " + text, mixpanel.Message);
        }

        [Fact]
        public void InfoAndExceptionsGetTheirEntryTypes()
        {
            var logging = Host.Start(AllOn);
            var text = Guid.NewGuid().ToString();

            logging.LoggingInfo("info " + text);
            logging.LoggingException(new InvalidOperationException("outer " + text, new ArgumentException("inner " + text)));

            var info = Host.Entries("info " + text).Single();
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_INFO, info.Source);
            Assert.Equal(EventLogEntryType.Information, info.EntryType);
            var error = Host.Entries("outer " + text).Single();
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_EXCEPTION, error.Source);
            Assert.Equal(EventLogEntryType.Error, error.EntryType);
            // The inner exception's message is expected to come before the outer one's in the
            // entry.
            Assert.True(error.Message.IndexOf("inner " + text) < error.Message.IndexOf("outer " + text));
        }

        [Fact]
        public void DebugModeAndSettingsGateTheWrites()
        {
            // The off service has the GA log on but debug mode off, and gaOff has debug mode on
            // but the GA log off.
            var off = Host.Start(new DebugMode { LoadIsEnableGaLog = true });
            var gaOff = Host.Start(new DebugMode { IsDebugMode = true });
            var text = Guid.NewGuid().ToString();
            var screenview = new AnalyticsEvent { Hit = HitType.Screenview, Screens = TestScreen.Start };

            off.LoggingGa(text);
            off.LoggingInfo(text);
            off.LoggingException(new Exception(text));
            gaOff.LoggingGa(text);
            gaOff.LoggingGoogleAnalytics(screenview, text);
            gaOff.LoggingInfo("info " + text);

            // Of the six writes only gaOff's info write reaches the log. Every write of off is
            // dropped without debug mode, and gaOff drops both GA writes. The "info " entry
            // matches too, because its message holds the GUID.
            Assert.Equal(LoggingRegistry.LOGGING_SOURCE_INFO, Host.Entries(text).Single().Source);
        }
    }
}
