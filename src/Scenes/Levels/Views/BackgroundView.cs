/*
 * Base class for scrolling background sprites. Every frame, unless Speed is zero, it checks
 * whether the sprite has fully left the screen in its direction of travel, lets the subclass react
 * through OnOffScreen, and then moves it left by Speed units per second. A negative Speed moves it
 * right. SceneriesView comes from the parent and SpriteRenderer from this object, both fetched in
 * Start, so Width and IsOffScreen only work after Start.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public abstract class BackgroundView : ViewBase
    {
        protected SceneriesView SceneriesView;
        protected SpriteRenderer SpriteRenderer;
        public float Speed = 2f;

        protected abstract void OnOffScreen();

        public float Width
        {
            get { return SpriteRenderer.sprite.bounds.size.x; }
        }

        protected override void Start()
        {
            base.Start();
            SceneriesView = transform.parent.GetComponent<SceneriesView>();
            SpriteRenderer = GetComponent<SpriteRenderer>();
        }

        protected void Update()
        {
            if (Speed == 0f)
            {
                return;
            }
            if (IsOffScreen())
            {
                OnOffScreen();
            }
            transform.position += new Vector3(-Speed * Time.deltaTime, 0f, 0f);
        }

        protected virtual bool IsOffScreen()
        {
            if (Speed > 0)
            {
                // A sprite moving left is off screen once its centre passes the left edge by half
                // its width: with WorldSize.x of 10 and width 4, that means x ≤ -12.
                return transform.position.x <= -ScreenHelpers.WorldSize.x - SpriteRenderer.sprite.bounds.extents.x;
            }
            // A sprite moving right (negative Speed) is checked against the right edge in the same
            // way.
            return transform.position.x >= ScreenHelpers.WorldSize.x + SpriteRenderer.sprite.bounds.extents.x;
        }
    }
}
