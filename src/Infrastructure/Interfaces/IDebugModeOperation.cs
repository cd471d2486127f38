namespace Alvario.Infrastructure.Interfaces
{
    /// <summary>
    /// The host program's debug settings; the host registers its implementation in the container.
    /// </summary>
    public interface IDebugModeOperation
    {
        /// <summary>
        /// Whether the program runs in debug mode.
        /// </summary>
        bool IsDebugMode { get; }

        /// <summary>
        /// Whether the Google Analytics log is on.
        /// </summary>
        bool LoadIsEnableGaLog { get; }

        /// <summary>
        /// Whether the data hub log is on.
        /// </summary>
        bool LoadIsEnableDataHubLog { get; }

        /// <summary>
        /// Whether the Mixpanel log is on.
        /// </summary>
        bool LoadIsEnableMixpanelLog { get; }
    }
}
