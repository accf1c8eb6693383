/*
 * Shakes a bar for half a second each time this component is enabled by adding random offsets to
 * its RectTransform sizeDelta, then restores the size and disables itself. OnEnable records the
 * base size and starts the timer coroutine, and Update applies the offset every frame.
 */
using System.Collections;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours.UI
{
    public class HealthBarDamageTakenBehaviour : MonoBehaviour
    {
        private RectTransform _rectTransform;
        private Vector2 _startingPosition;

        private float _shakeTime = .5f;
        private float _shakeRange = 10;

        void Awake()
        {
            _rectTransform = this.GetComponent<RectTransform>();
        }

        void OnEnable()
        {
            // Read on every enable, so each shake starts from the size at that moment; Awake must
            // have cached the RectTransform first.
            _startingPosition = _rectTransform.sizeDelta;
            StartCoroutine(Disable());
        }

        void Update()
        {
            // Each axis adds its own value from RandomHelpers.Range(0, _shakeRange), so the size
            // moves only from the base upward.
            _rectTransform.sizeDelta = _startingPosition + new Vector2(RandomHelpers.Range(0, _shakeRange), RandomHelpers.Range(0, _shakeRange));
        }

        private IEnumerator Disable()
        {
            yield return new WaitForSeconds(_shakeTime);

            _rectTransform.sizeDelta = _startingPosition;
            this.enabled = false;
        }
    }
}
