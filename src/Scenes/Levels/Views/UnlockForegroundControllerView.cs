/*
 * Sets this object's sprite from the next level's metadata string. In asteroid-field levels it
 * also moves the foreground siblings just behind that sprite.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Storage;
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class UnlockForegroundControllerView : ViewBase
    {
        protected override void Start()
        {
            base.Start();

            var levelConfiguration = LevelController.NextLevelConfiguration;
            var levelDetails = levelConfiguration.LevelDetails;
            // Metadata is used only when it is a non-empty string. Anything else leaves the sprite
            // and its siblings unchanged.
            var levelMetadata = levelDetails.Metadata as string;

            if (string.IsNullOrEmpty(levelMetadata))
            {
                return;
            }


            var renderer = GetComponent<SpriteRenderer>();
            // The lower-cased metadata selects the spacestation sprite. For example, metadata "A"
            // loads spacestation_a.
            renderer.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>(
                string.Format("Sprites/Backgrounds/Spacestation/spacestation_{0}", levelMetadata.ToLower()));

            if (LevelController.NextLevelConfiguration.LevelDetails.SceneryType == SceneryType.AsteroidField)
            {
                var foregroundMaster = transform.parent.gameObject;
                foreach (var child in foregroundMaster.GetChildren())
                {
                    var childRender = child.GetComponent<SpriteRenderer>();
                    // Only children of the parent that sit on the Foreground sorting layer are
                    // moved.
                    if (childRender.sortingLayerName != "Foreground")
                    {
                        continue;
                    }

                    // Each such child takes this sprite's sorting layer with an order one lower,
                    // so this sprite draws in front of it.
                    childRender.sortingLayerName = renderer.sortingLayerName;
                    childRender.sortingOrder = renderer.sortingOrder - 1;
                }
            }
        }
    }
}
