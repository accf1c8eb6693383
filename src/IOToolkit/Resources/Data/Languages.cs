namespace Assets.Scripts.IOToolkit.Resources.Data
{
    /// <summary>
    /// The languages the game knows, compared by reference with ResourceManager.CurrentLanguage.
    /// </summary>
    public static class Languages
    {
        public static readonly Language English = new Language("English", "en");
        public static readonly Language Russian = new Language("Русский", "ru");

        public static readonly Language[] All = { English, Russian };
    }
}
