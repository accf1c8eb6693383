using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Where a game object is against the screen, and its hierarchy.
    /// </summary>
    public static class GameObjectHelpers
    {
        /// <summary>
        /// Whether the object is missing or destroyed.
        /// </summary>
        public static bool IsDestroyed(Object obj)
        {
            return obj == null;
        }

        /// <summary>
        /// Whether the object's position is on the screen.
        /// </summary>
        public static bool IsOnScreen(GameObject gameObject)
        {
            return ScreenHelpers.IsOnScreen(gameObject.transform.position, 0f);
        }

        /// <summary>
        /// Whether the object's position is past the screen's edges by more than margin world units.
        /// </summary>
        public static bool IsOffScreen(GameObject gameObject, float margin)
        {
            return !ScreenHelpers.IsOnScreen(gameObject.transform.position, margin);
        }

        /// <summary>
        /// Whether the object's position or a corner of its renderers' bounds is on the screen.
        /// </summary>
        public static bool HasOnePointOnScreen(GameObject gameObject)
        {
            if (IsOnScreen(gameObject))
            {
                return true;
            }

            foreach (var renderer in gameObject.GetComponentsInChildren<Renderer>())
            {
                var bounds = renderer.bounds;
                var corners = new[]
                {
                    new Vector2(bounds.min.x, bounds.min.y), new Vector2(bounds.min.x, bounds.max.y),
                    new Vector2(bounds.max.x, bounds.min.y), new Vector2(bounds.max.x, bounds.max.y)
                };
                if (corners.Any(c => ScreenHelpers.IsOnScreen(c, 0f)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The object's direct children.
        /// </summary>
        public static ICollection<GameObject> GetChildren(this GameObject gameObject)
        {
            var children = new List<GameObject>();
            foreach (Transform child in gameObject.transform)
            {
                children.Add(child.gameObject);
            }

            return children;
        }

        /// <summary>
        /// The object's component of type T, added first when it has none.
        /// </summary>
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            var component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }

        /// <summary>
        /// Makes the object a child of the parent, keeping its place in the world.
        /// </summary>
        public static void AddParent(this GameObject gameObject, GameObject parent)
        {
            gameObject.transform.SetParent(parent == null ? null : parent.transform, true);
        }

        /// <summary>
        /// Makes the interface object a child of the parent, keeping its layout relative to the parent.
        /// </summary>
        public static void AddUiToParent(this GameObject gameObject, GameObject parent)
        {
            gameObject.transform.SetParent(parent.transform, false);
        }

        /// <summary>
        /// Lets the object's rigidbody turn, or stops it from turning.
        /// </summary>
        public static void SetFreezeRotation(this GameObject gameObject, bool freeze)
        {
            var body = gameObject.GetComponent<Rigidbody2D>();
            if (body != null)
            {
                body.freezeRotation = freeze;
            }
        }

        /// <summary>
        /// Puts the object on its parent's layer.
        /// </summary>
        public static void SetParentLayer(this GameObject gameObject)
        {
            var parent = gameObject.transform.parent;
            if (parent != null)
            {
                gameObject.layer = parent.gameObject.layer;
            }
        }
    }
}
