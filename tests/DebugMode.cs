using Alvario.Infrastructure.Interfaces;

namespace Alvario.Modules.Logging.Tests
{
    /// <summary>
    /// The host's debug settings, as each test sets them.
    /// </summary>
    public class DebugMode : IDebugModeOperation
    {
        public bool IsDebugMode { get; set; }

        public bool LoadIsEnableGaLog { get; set; }

        public bool LoadIsEnableDataHubLog { get; set; }

        public bool LoadIsEnableMixpanelLog { get; set; }
    }
}
