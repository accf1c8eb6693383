using System;
using Assets.Scripts.IOToolkit.Resources.Data;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Resources
{
    /// <summary>
    /// Serves the game's strings in the current language from the text asset
    /// Strings/&lt;locale&gt; under Resources. A language without a table of its own shows the
    /// English strings; a key missing from the table shows the key itself.
    /// </summary>
    public class ResourceManager
    {
        public const string StringsFolder = "Strings/";

        private static ResourceManager _instance;
        private Language _currentLanguage;

        public static ResourceManager Instance
        {
            get { return _instance ?? (_instance = new ResourceManager()); }
        }

        public event EventHandler LanguageChanged;

        private ResourceManager()
        {
            _currentLanguage = Languages.English;
            StringResources = LoadTable(_currentLanguage);
        }

        public StringTable StringResources { get; private set; }

        public Language CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                // Choosing the current language again is still a choice: LanguageChanged is raised.
                if (value == null) return;
                _currentLanguage = value;
                StringResources = LoadTable(value);

                var handler = LanguageChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public static string GetString(string key)
        {
            if (key == null) return string.Empty;
            string value;
            return Instance.StringResources.TryGetString(key, out value) ? value : key;
        }

        private static StringTable LoadTable(Language language)
        {
            var asset = UnityEngine.Resources.Load<TextAsset>(StringsFolder + language.Locale);
            if (asset == null && language != Languages.English)
            {
                asset = UnityEngine.Resources.Load<TextAsset>(StringsFolder + Languages.English.Locale);
            }
            if (asset == null)
            {
                Debug.LogError("No strings table under " + StringsFolder);
                return new StringTable(null);
            }
            return StringTable.FromJson(asset.text);
        }
    }
}
