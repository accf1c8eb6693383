/*
 * Fills a UI Text with a localised resource string when Start runs. It refills the text on every
 * LanguageChanged event from the ResourceManager singleton and unsubscribes from that event when
 * the object is destroyed.
 */
using Assets.Scripts.IOToolkit.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    public class OneTimeStringResourceTextSetter : MonoBehaviour
    {
        /// <summary>
        /// Key looked up in the ResourceManager; an empty or null key leaves the text untouched.
        /// </summary>
        public string ResourceId;

        private Text _textComponent;

        // Use this for initialization
        protected void Start()
        {
            _textComponent = GetComponent<Text>();
            // The Text must be fetched before this call; otherwise the null check below skips the
            // assignment.
            UpdateLanguageSpecificComponents();
            ResourceManager.Instance.LanguageChanged
            += Instance_LanguageChanged;
        }

        private void Instance_LanguageChanged(object sender, global::System.EventArgs e)
        {
            UpdateLanguageSpecificComponents();
        }

        protected void UpdateLanguageSpecificComponents()
        {
            if (string.IsNullOrEmpty(ResourceId))
            {
                return;
            }

            string text = ResourceManager.GetString(ResourceId);

            // If no Text component is attached, the lookup still runs but nothing is written.
            if (_textComponent != null)
            {
                _textComponent.text = text;
            }
        }

        private void OnDestroy()
        {
            // Removes the handler so the singleton no longer calls back into this destroyed
            // component.
            ResourceManager.Instance.LanguageChanged
            -= Instance_LanguageChanged;
        }
    }
}
