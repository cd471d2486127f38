/*
 * Gives the tests an analytics event whose members can all be set. Each test fills in only what
 * its hit needs and leaves the rest at their defaults.
 */
using System;
using Alvario.Infrastructure;
using Alvario.Infrastructure.Interfaces;

namespace Alvario.Modules.Logging.Tests
{
    /// <summary>
    /// The host's analytics event, as each test sets it.
    /// </summary>
    public class AnalyticsEvent : IAnalyticsEvent
    {
        /// <summary>
        /// Left unset, the hit is Pageview, the first value of HitType.
        /// </summary>
        public HitType Hit { get; set; }

        public Enum Screens { get; set; }

        public Enum Category { get; set; }

        public Enum Action { get; set; }

        public string Label { get; set; }

        public long Value { get; set; }

        /// <summary>
        /// Left unset, this is None, the first value of the enum; the Mixpanel test sets Track.
        /// </summary>
        public MixpanelEventAnalytics MixpanelEvent { get; set; }

        public string MixpanelProperty { get; set; }

        public string MixpanelValue { get; set; }

        public string MixpanelSecondProperty { get; set; }

        public string MixpanelSecondValue { get; set; }

        public string MixpanelThirdProperty { get; set; }

        public string MixpanelThirdValue { get; set; }
    }
}
