/*
 * Replaces an Image's sprite with the current language's version at Start; for English the sprite
 * set on the component stays.
 */
namespace Assets.Scripts.Scenes.Tutorial.Views
{
    using Assets.Scripts.IOToolkit.Resources;
    using Assets.Scripts.IOToolkit.Resources.Data;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.System.Storage;
    using UnityEngine;
    using UnityEngine.UI;

    public class LocalizedImage : ViewBase
    {
        protected override void Start()
        {
            base.Start();

            var image = GetComponent<Image>();
            var lang = ResourceManager.Instance.CurrentLanguage;

            if (lang == Languages.English)
                return;

            var spriteName = image.sprite.name;
            // The path uses the locale and the existing sprite's name, so a sprite "Step" with
            // locale L loads Sprites/Tutorial/L/Step. Localized sprites must keep the English
            // names.
            image.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>(
                $"Sprites/Tutorial/{lang.Locale}/{spriteName}");
        }
    }
}
