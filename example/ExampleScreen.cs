using System.ComponentModel;

namespace Alvario.Modules.Logging.Example
{
    /// <summary>
    /// The example's one screen.
    /// </summary>
    public enum ExampleScreen
    {
        [Description("Example screen")]
        Main
    }
}
