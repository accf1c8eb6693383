/*
 * Background layer element that picks a new random rotation and vertical flip when it starts and
 * each time it wraps off screen. IsOffScreen uses the travel direction, the sprite width and a
 * spawn offset to decide when the element has left the screen.
 */
using System;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class ComponentBackgroundLayerView : BackgroundLayerView
    {
        public bool RandomRotation;
        public float MinRotation;
        public float MaxRotation;
        public float SpawnOffset;

        public bool FlipSpriteYRandomly;
        
        protected override void Start()
        {
            base.Start();
            ApplyConfiguration();
        }

        void ApplyConfiguration()
        {
            if (RandomRotation)
            {
                // Equal bounds mean the full circle. The fields are overwritten, so every later
                // call also rotates within 0 to 360.
                if (MinRotation == MaxRotation)
                {
                    MinRotation = 0;
                    MaxRotation = 360;
                }

                transform.rotation = Quaternion.Euler(0f,
                    0f,
                    RandomHelpers.Range(MinRotation, MaxRotation));
            }

            if (FlipSpriteYRandomly)
            {
                // Flips the sprite when RandomHelpers.Range returns an even value.
                SpriteRenderer.flipY = RandomHelpers.Range(0, 10)%2 == 0;
            }
        }

        protected override void OnOffScreen()
        {
            base.OnOffScreen();
            // Runs after the base handler, so each time the element is recycled it gets a fresh
            // look.
            ApplyConfiguration();
        }

        protected override bool IsOffScreen()
        {
            if (Speed > 0)
            {
                // With positive Speed, the element is gone once it is a sprite width past the left
                // bound: for WorldSize.x 10, width 2 and SpawnOffset 1, that is x <= -11.
                return transform.position.x - SpawnOffset
                       <= -ScreenHelpers.WorldSize.x - SpriteRenderer.sprite.bounds.size.x;
            }

            // With zero or negative Speed, the right bound is checked the same way.
            return transform.position.x - SpawnOffset
                   >= ScreenHelpers.WorldSize.x + SpriteRenderer.sprite.bounds.size.x;
        }
    }
}
