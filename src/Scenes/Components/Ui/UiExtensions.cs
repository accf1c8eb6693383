/*
 * Extension helpers that attach callbacks to UI event triggers and buttons, and that load sprites
 * from the asset bundle manager into Image components. The sprite loaders differ in how they pick
 * the sprite. They also differ in whether they keep the aspect ratio or resize the image to the
 * sprite's native size.
 */
namespace Assets.Scripts.Scenes.Components.Ui
{
    using global::System;
    using global::System.Linq;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Storage;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public static class UiExtensions
    {
        /// <summary>
        /// Builds a new trigger entry for the given event type and appends it, so repeated calls
        /// stack entries rather than replacing earlier ones; the returned entry is the handle to
        /// the added listener.
        /// </summary>
        public static EventTrigger.Entry AddListener(this EventTrigger trigger, EventTriggerType type, Action<GameObject> action)
        {
            var entry = new EventTrigger.Entry
            {
                eventID = type
            };

            // The action receives the selectedObject carried by the event data.
            entry.callback.AddListener(d => action(d.selectedObject));
            trigger.triggers.Add(entry);

            return entry;
        }

        public static void RemoveListener(this EventTrigger trigger, EventTriggerType type)
        {
            // Only the first entry with this event type is removed; any further entries for the
            // same type stay registered.
            var entry = trigger.triggers.FirstOrDefault(e => e.eventID == type);
            if (entry != null)
            {
                trigger.triggers.Remove(entry);
            }
        }

        public static void AddListenerWithSound(this UnityEngine.Events.UnityEvent instance, IAudioService audio, UiSound s, UnityEngine.Events.UnityAction action)
        {
            instance.AddListener(() =>
            {
                // The UI sound is played before the action runs.
                audio.PlayUiSound(s);
                action.Invoke();
            });
        }

        public static void LoadGoldSpacecraftSprite(this Image img, string name)
        {
            var path = "Sprites/Spacecrafts/GoldSprites/" + name;
            Sprite sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>(path);
            
            img.sprite = sprite;
            img.preserveAspect = true;
        }

        public static void LoadSpacecraftSprite(this Image img, string name)
        {
            var path = "Sprites/Spacecrafts/" + name;
            // All sub-sprites at the path are loaded; names other than the two below need at least
            // four of them, because index 3 is read.
            Sprite[] sprites = AssetBundleManager.Instance.LoadAllSpriteImages<Sprite>(path);
            //Se pone un if fijo por el grafico de los atómicos que el grafico actual ya es el final en la posición el 0 anque tuene 3 frames.
            if (name == "Minober" || name == "Kleinally")
            {
                img.sprite = sprites[0];
            }
            else
            {
             img.sprite = sprites[3];
            }
            img.preserveAspect = true;
        }

        public static void LoadSprite(this Image img, string path, string name)
        {//Se cambia el nombre del grafico por el del primer escudo que sera default.
            if (name == "SpacecraftShieldConsumable2")
            {
                name = "SpacecraftShieldConsumable";
            }
            // Path and name are concatenated as given, so path must already end with its
            // separator.
            img.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>(path + name);

            img.preserveAspect = true;
            img.SetNativeSize();
        }

        public static void LoadSpriteUnrestricted(this Image img, string path, string name)
        {
            // Unlike LoadSprite, this leaves preserveAspect and the image size as they were.
            img.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>(path + name); ;
        }
    }
}
