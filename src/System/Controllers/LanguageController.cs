using System;
using Assets.Scripts.IOToolkit.Resources;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Knows whether the player has chosen a language in this run: choosing one changes the
    /// resource manager's language.
    /// </summary>
    public class LanguageController
    {
        public LanguageController()
        {
            ResourceManager.Instance.LanguageChanged += OnLanguageChanged;
        }

        public bool IsLanguageConfigured { get; private set; }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            IsLanguageConfigured = true;
        }
    }
}
