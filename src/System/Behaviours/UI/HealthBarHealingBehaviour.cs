/*
 * Flashes the bar Image toward green for one second after each enable, then sets it back to white
 * and disables itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours.UI
{
    public class HealthBarHealingBehaviour : MonoBehaviour
    {
        private Image _barImage;

        private float _animationSpeed = 1f;

        void OnEnable()
        {
            StartCoroutine(this.Disable());
        }

        void Awake()
        {
            _barImage = this.GetComponent<Image>();
        }

        void Update()
        {
            // PingPong over 0.5 gives a blend factor between 0 and 0.5, so the colour only gets
            // halfway from white to the dark green.
            _barImage.color = Color.Lerp(Color.white, new Color(0f, 0.5f, 0f, 1f), Mathf.PingPong(Time.time * _animationSpeed, 0.5f));
        }

        private IEnumerator Disable()
        {
            // The speed value doubles as the flash duration in seconds.
            yield return new WaitForSeconds(_animationSpeed);

            _barImage.color = Color.white;
            this.enabled = false;
        }
    }
}
