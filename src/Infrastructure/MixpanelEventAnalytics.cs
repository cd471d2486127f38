namespace Alvario.Infrastructure
{
    /// <summary>
    /// Mixpanel event types.
    /// </summary>
    public enum MixpanelEventAnalytics
    {
        None,
        Track,
        People
    }
}
