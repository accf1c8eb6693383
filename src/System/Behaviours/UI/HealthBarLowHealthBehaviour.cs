/*
 * Pulses an Image between white and red every frame while enabled and sets it back to white on
 * disable. UpdateAnimationSpeed chooses a faster pulse for lower values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours.UI
{
    public class HealthBarLowHealthBehaviour : MonoBehaviour
    {
        private Image _containerImage;

        private float _animationSpeed = 1f;

        void Awake()
        {
            _containerImage = this.GetComponent<Image>();
        }

        void Update()
        {
            // One white-red-white pulse takes 2 divided by the speed in seconds, for example 0.5 s
            // at speed 4.
            _containerImage.color = Color.Lerp(Color.white, Color.red, Mathf.PingPong(Time.time * _animationSpeed, 1));
        }

        void OnDisable()
        {
            _containerImage.color = Color.white;
        }

        public void UpdateAnimationSpeed(float criticalPercentage)
        {
            // For 0.3 the speed becomes 4 and for 0.05 it becomes 8. A value of 0.75 or more
            // leaves the previous speed unchanged.
            if (criticalPercentage < 0.1f)
            {
                _animationSpeed = 8;
            }
            else if (criticalPercentage < 0.5f)
            {
                _animationSpeed = 4;
            }
            else if (criticalPercentage < 0.75f)
            {
                _animationSpeed = 2;
            }
        }
    }
}
