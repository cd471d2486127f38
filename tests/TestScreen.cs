using System.ComponentModel;

namespace Alvario.Modules.Logging.Tests
{
    /// <summary>
    /// An enum with and without a Description.
    /// </summary>
    public enum TestScreen
    {
        [Description("Start screen")]
        Start,

        Plain
    }
}
