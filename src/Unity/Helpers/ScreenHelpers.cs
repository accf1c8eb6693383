using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// What the main camera shows, in world units, and the spawn and rest points around it. The
    /// screen's centre is the origin; spawn points lie past its edges, static points inside them.
    /// </summary>
    public static class ScreenHelpers
    {
        /// <summary>
        /// Spawn points lie this fraction of the half width (or half height) from the centre.
        /// </summary>
        public const float DefaultSpawnMargin = 1.2f;

        /// <summary>
        /// Points where enemies stop lie this fraction of the half width from the centre.
        /// </summary>
        public const float DefaultStaticMargin = 0.7f;

        private const float FarSpawnMargin = 1.5f;
        private const float InsideMargin = 0.8f;
        private const float CentreStep = 0.125f;
        private const float DefaultOrthographicSize = 5f;

        /// <summary>
        /// Half the width and half the height of the view of the main camera.
        /// </summary>
        public static Vector2 WorldSize
        {
            get
            {
                var camera = Camera.main;
                if (camera == null)
                {
                    return new Vector2(DefaultOrthographicSize * Screen.width / Screen.height, DefaultOrthographicSize);
                }

                return new Vector2(camera.orthographicSize * camera.aspect, camera.orthographicSize);
            }
        }

        /// <summary>
        /// A step right of the centre, to be scaled by the caller.
        /// </summary>
        public static Vector2 MiddleCenterX
        {
            get { return new Vector2(WorldSize.x * CentreStep, 0f); }
        }

        public static Vector2 MiddleRightSpawnPoint
        {
            get { return new Vector2(WorldSize.x * DefaultSpawnMargin, 0f); }
        }

        public static Vector2 MiddleRightFarSpawnPoint
        {
            get { return new Vector2(WorldSize.x * FarSpawnMargin, 0f); }
        }

        public static Vector2 MiddleRightStaticPoint
        {
            get { return new Vector2(WorldSize.x * DefaultStaticMargin, 0f); }
        }

        public static Vector2 MiddleLeftSpawnPoint
        {
            get { return new Vector2(-WorldSize.x * DefaultSpawnMargin, 0f); }
        }

        public static Vector2 MiddleBottomCloseStaticPoint
        {
            get { return new Vector2(0f, -WorldSize.y * DefaultStaticMargin); }
        }

        public static Vector2 TopRightUpSpawnPoint
        {
            get { return new Vector2(WorldSize.x * 0.5f, WorldSize.y * DefaultSpawnMargin); }
        }

        public static Vector2 TopRightRightSpawnPoint
        {
            get { return new Vector2(WorldSize.x * DefaultSpawnMargin, WorldSize.y * 0.5f); }
        }

        public static Vector2 TopLeftUpSpawnPoint
        {
            get { return new Vector2(-WorldSize.x * 0.5f, WorldSize.y * DefaultSpawnMargin); }
        }

        public static Vector2 BottomRightDownSpawnPoint
        {
            get { return new Vector2(WorldSize.x * 0.5f, -WorldSize.y * DefaultSpawnMargin); }
        }

        public static Vector2 BottomLeftUpSpawnPoint
        {
            get { return new Vector2(-WorldSize.x * DefaultSpawnMargin, -WorldSize.y * 0.5f); }
        }

        public static Vector2 TopRightFarPoint
        {
            get { return new Vector2(WorldSize.x * DefaultSpawnMargin, WorldSize.y * DefaultSpawnMargin); }
        }

        public static Vector2 BottomLeftFarPoint
        {
            get { return new Vector2(-WorldSize.x * DefaultSpawnMargin, -WorldSize.y * DefaultSpawnMargin); }
        }

        public static Vector2 BottomLeftInsidePoint
        {
            get { return new Vector2(-WorldSize.x * InsideMargin, -WorldSize.y * InsideMargin); }
        }

        public static Vector3 GetRandomPointOnScren()
        {
            return GetRandomPointOnScren(0);
        }

        /// <summary>
        /// A random point at least margin world units inside the screen's edges.
        /// </summary>
        public static Vector3 GetRandomPointOnScren(int margin)
        {
            var size = WorldSize;
            return new Vector3(Random.Range(-size.x + margin, size.x - margin), Random.Range(-size.y + margin, size.y - margin), 0f);
        }

        /// <summary>
        /// Sizes the main camera so that one world unit shows as the given number of screen pixels.
        /// </summary>
        public static void SetOrthographicSizeForPixelPerfect(float pixelsPerUnit)
        {
            var camera = Camera.main;
            if (camera != null)
            {
                camera.orthographicSize = Screen.height / (2f * pixelsPerUnit);
            }
        }

        /// <summary>
        /// Whether the point lies within the screen widened by margin world units on every side.
        /// </summary>
        public static bool IsOnScreen(Vector2 point, float margin)
        {
            var size = WorldSize;
            return Mathf.Abs(point.x) <= size.x + margin && Mathf.Abs(point.y) <= size.y + margin;
        }
    }
}
