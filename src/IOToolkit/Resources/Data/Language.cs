namespace Assets.Scripts.IOToolkit.Resources.Data
{
    /// <summary>
    /// A language the strings table can be shown in: its display name and its locale, which names
    /// its strings table and its localised art folder.
    /// </summary>
    public class Language
    {
        public Language(string name, string locale)
        {
            Name = name;
            Locale = locale;
        }

        public string Name { get; private set; }
        public string Locale { get; private set; }
    }
}
