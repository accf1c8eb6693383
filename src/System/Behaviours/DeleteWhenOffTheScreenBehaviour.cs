/*
 * Destroys its game object in any frame in which GameObjectHelpers.IsOffScreen, called with 1.5,
 * reports it off screen.
 */
using UnityEngine;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Behaviours
{
    public class DeleteWhenOffTheScreenBehaviour : MonoBehaviour
    {
        private void Update()
        {
            if (GameObjectHelpers.IsOffScreen(gameObject, 1.5f))
                Destroy(gameObject);
        }
    }
}
