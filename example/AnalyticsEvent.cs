/*
 * Supplies the fixed analytics event that the example program passes to each analytics logging
 * call. It is a Screenview hit of the Main screen with a Mixpanel Track event that carries three
 * property and value pairs.
 */
using System;
using Alvario.Infrastructure;
using Alvario.Infrastructure.Interfaces;

namespace Alvario.Modules.Logging.Example
{
    /// <summary>
    /// A screen view of the example's screen, tracked in Mixpanel with three properties.
    /// </summary>
    public class AnalyticsEvent : IAnalyticsEvent
    {
        public HitType Hit => HitType.Screenview;

        public Enum Screens => ExampleScreen.Main;

        /// <summary>
        /// Category, Action, Label and Value are null or zero because they belong to Event hits,
        /// not to this Screenview.
        /// </summary>
        public Enum Category => null;

        public Enum Action => null;

        public string Label => null;

        public long Value => 0;

        public MixpanelEventAnalytics MixpanelEvent => MixpanelEventAnalytics.Track;

        public string MixpanelProperty => "screen";

        public string MixpanelValue => "main";

        public string MixpanelSecondProperty => "source";

        public string MixpanelSecondValue => "example";

        public string MixpanelThirdProperty => "step";

        public string MixpanelThirdValue => "1";
    }
}
