namespace WizEd
{
    /// <summary>
    /// Settings file, .ini format
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// A bare file name, so it resolves against the current working directory.
        /// </summary>
        private static string _settingsFile = "wized.ini";
    }
}
