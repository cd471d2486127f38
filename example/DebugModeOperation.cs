using Alvario.Infrastructure.Interfaces;

namespace Alvario.Modules.Logging.Example
{
    /// <summary>
    /// The host's debug settings: debug mode and the three analytics logs on.
    /// </summary>
    public class DebugModeOperation : IDebugModeOperation
    {
        public bool IsDebugMode => true;

        public bool LoadIsEnableGaLog => true;

        public bool LoadIsEnableDataHubLog => true;

        public bool LoadIsEnableMixpanelLog => true;
    }
}
