/*
 * Sends an object back to its start position after it has spent three seconds with no point on
 * screen.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class EnsureInsideScreenBehaviour : ViewBase
    {
        private const float TimeOutside = 3f;
        
        private Vector3 _startPos;
        /// <summary>
        /// -1 means no countdown is running.
        /// </summary>
        private float _timeToTeleport = -1;

        protected override void Start()
        {
            base.Start();
            _startPos = gameObject.transform.position;
        }

        void FixedUpdate()
        {
            // Any visible point cancels the countdown.
            if (GameObjectHelpers.HasOnePointOnScreen(gameObject))
            {
                _timeToTeleport = -1;
                return;
            }

            if (_timeToTeleport == -1f)
            {
                _timeToTeleport = Time.time + TimeOutside;
            }

            // The timer is not cleared after teleporting, so the object is put back on every step
            // until part of it is visible again.
            if (Time.time > _timeToTeleport)
            {
                gameObject.transform.position = _startPos;
            }

        }
    }
}
