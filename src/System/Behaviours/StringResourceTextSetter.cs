/*
 * Fills a UI Text with a localised resource string. It refreshes when ViewBase calls
 * UpdateLanguageSpecificComponents, and again when UpdateResource changes the key.
 */
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof (Text))]
    public class StringResourceTextSetter : ViewBase
    {
        public string ResourceId;
        protected Text _textComponent;

        public StringResourceTextSetter()
        {
            // Sets the inherited flag at construction, before Start runs.
            UsesLocalisedComponents = true;
        }

        protected override void Start()
        {
            _textComponent = GetComponent<Text>();
            // The Text is fetched before the first update so that the text is written on Start.
            UpdateLanguageSpecificComponents();
            base.Start();
        }

        protected override void UpdateLanguageSpecificComponents()
        {
            base.UpdateLanguageSpecificComponents();

            if (string.IsNullOrEmpty(ResourceId))
            {
                return;
            }

            // An empty or null key returns early and leaves the existing text.
            var text = ResourceManager.GetString(ResourceId);

            if (_textComponent != null)
            {
                _textComponent.text = text;
            }
        }

        public void UpdateResource(string resId)
        {
            ResourceId = resId;

            // Before Start, the new key is only stored; Start then applies it.
            if (_textComponent != null)
            {
                UpdateLanguageSpecificComponents();
            }
        }
    }
}
