namespace Alvario.Infrastructure
{
    /// <summary>
    /// Google Analytics hit types.
    /// </summary>
    public enum HitType
    {
        Pageview,
        Screenview,
        Event,
        Transaction,
        Item,
        Social,
        Exception,
        Timing
    }
}
