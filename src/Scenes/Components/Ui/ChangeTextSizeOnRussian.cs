/*
 * Sets a Text component's font size to FontSize while the current language is Russian, and
 * restores the size it had at Start for any other language.
 */
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class ChangeTextSizeOnRussian:UiViewBase
    {
        public int FontSize;
        private Text _text;
        private int _orig;

        public ChangeTextSizeOnRussian()
            : base(true)
        {
            UsesLocalisedComponents = true;
        }
        protected override void Start()
        {
            base.Start();
            _text = GetComponent<Text>();
            // Captured once before any change, so restoring returns the text to its authored size.
            _orig = _text.fontSize;
            UpdateLanguageSpecificComponents();
        }

        protected override void UpdateLanguageSpecificComponents()
        {
            // Returns early until Start has fetched the Text, in case this method runs first.
            if (_text == null)
                return;


            base.UpdateLanguageSpecificComponents();
            if (ResourceManager.Instance.CurrentLanguage == Languages.Russian)
            {
                _text.fontSize = FontSize;
            }
            else if (_text.fontSize != _orig)
            {
                _text.fontSize = _orig;
            }
        }
    }
}
