namespace Alvario.UI.SL.Logging
{
    /// <summary>
    /// The names of the folders inside the zip of logs to send.
    /// </summary>
    public static class SystemConstants
    {
        public const string CrashFolderName = "Crash";

        public const string SmartConstructorFolderName = "SmartConstructor";

        public const string CmpcFolderName = "Cmpc";

        public const string ScffmFolderName = "Scffm";
    }
}
