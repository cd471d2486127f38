using System;

namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// An analytics event of the host program; Screens, Category and Action show their Description.
    /// </summary>
    public interface IAnalyticsEvent
    {
        /// <summary>
        /// The Google Analytics hit type.
        /// </summary>
        HitType Hit { get; }

        /// <summary>
        /// The screen of a Screenview hit.
        /// </summary>
        Enum Screens { get; }

        /// <summary>
        /// The category of an Event hit.
        /// </summary>
        Enum Category { get; }

        /// <summary>
        /// The action of an Event hit.
        /// </summary>
        Enum Action { get; }

        /// <summary>
        /// The label of an Event hit.
        /// </summary>
        string Label { get; }

        /// <summary>
        /// The value of an Event hit.
        /// </summary>
        long Value { get; }

        /// <summary>
        /// The Mixpanel event type.
        /// </summary>
        MixpanelEventAnalytics MixpanelEvent { get; }

        /// <summary>
        /// The first Mixpanel property.
        /// </summary>
        string MixpanelProperty { get; }

        /// <summary>
        /// The value of the first Mixpanel property.
        /// </summary>
        string MixpanelValue { get; }

        /// <summary>
        /// The second Mixpanel property.
        /// </summary>
        string MixpanelSecondProperty { get; }

        /// <summary>
        /// The value of the second Mixpanel property.
        /// </summary>
        string MixpanelSecondValue { get; }

        /// <summary>
        /// The third Mixpanel property.
        /// </summary>
        string MixpanelThirdProperty { get; }

        /// <summary>
        /// The value of the third Mixpanel property.
        /// </summary>
        string MixpanelThirdValue { get; }
    }
}
