/*
 * A single scrolling background decoration built on BackgroundView. On Start it optionally flips
 * itself vertically, randomises its Z rotation and randomly mirrors its sprite on each axis. When
 * it leaves the screen, it reports the object it was cloned from to SceneriesView and destroys
 * itself. X and Y are exposed as spawn limit percentages through SpawnLimits.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class BackgroundComponentView : BackgroundView
    {
        [Header("Spawning Point Limits in %")]
        [Range(0f, 200f)]
        public int X = 100;

        [Range(0f, 200f)]
        public int Y;

        public bool FlipVertically;
        public bool RandomRotation = true;
        public bool RandomFlip = true;
        public float SpawnY = float.MaxValue;

        [HideInInspector]
        public GameObject ClonedFrom;

        [HideInInspector]
        public Vector2 SpawnLimits
        {
            get { return new Vector2(X, Y); }
        }

        protected override void Start()
        {
            base.Start();
            if (FlipVertically)
            {
                transform.rotation *= Quaternion.Euler(180f, 0f, 0f);
            }
            // This replaces the whole rotation, so it discards the 180° X rotation from
            // FlipVertically when both options are set.
            if (RandomRotation)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, RandomHelpers.Range(0, 360));
            }
            if (RandomFlip)
            {
                var spriteRenderer = GetComponent<SpriteRenderer>();
                // Each axis gets its own random draw, so X and Y mirroring are independent.
                spriteRenderer.flipY = RandomHelpers.Range(0, 10) > 5;
                spriteRenderer.flipX = RandomHelpers.Range(0, 10) > 5;
            }
        }

        protected override void OnOffScreen()
        {
            // ClonedFrom is reported before the object is destroyed.
            SceneriesView.ComponentExited(ClonedFrom);
            Destroy(gameObject);
        }
    }
}
