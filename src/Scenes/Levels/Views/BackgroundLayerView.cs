using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.Scenes.Levels.Views
{
    /// <summary>
    /// A repeating background strip. When it scrolls off screen it is moved to the end of the chain
    /// instead of being destroyed.
    /// </summary>
    public class BackgroundLayerView : BackgroundView
    {
        protected override void OnOffScreen()
        {
            SceneriesView.TranslateToEnd(gameObject);
        }

        private bool ReachedBorder()
        {
            var position = transform.position;
            return position.x <= ScreenHelpers.WorldSize.x - SpriteRenderer.sprite.bounds.size.x;
        }

        protected override void OnDestroy()
        {
            // Returns when the sceneries view is already gone,
            // so the strip is only removed from a view that still exists.
            if (!SceneriesView)
            {
                return;
            }
            SceneriesView.RemoveBackground(gameObject);
            base.OnDestroy();
        }
    }
}
