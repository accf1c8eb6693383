using Assets.Scripts.System.Storage;
using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Sprite loading and the colour changes of hit flashes and fades.
    /// </summary>
    public static class SpriteRendererHelpers
    {
        private static readonly Color HitColor = new Color(1f, 0.3f, 0.3f, 1f);

        /// <summary>
        /// The sprite of the given name in the given folder of the sprites bundle.
        /// </summary>
        public static Sprite LoadSprite(string path, string name)
        {
            return AssetBundleManager.Instance.LoadObject(AssetBundleManager.SpritesBundle, path + name) as Sprite;
        }

        /// <summary>
        /// The colour with the given alpha.
        /// </summary>
        public static Color ChangeAlpha(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }

        /// <summary>
        /// Tints the renderer with the hit colour.
        /// </summary>
        public static void SimpleHitColor(this SpriteRenderer renderer)
        {
            renderer.color = HitColor;
        }

        /// <summary>
        /// Gives the renderer back its untinted colour.
        /// </summary>
        public static void ResetColor(this SpriteRenderer renderer)
        {
            renderer.color = Color.white;
        }
    }
}
