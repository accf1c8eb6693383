/*
 * Sizes a UI bar's width in proportion to value divided by max, relative to the width the bar had
 * in Awake.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class ProgressBarBehaviour : ViewBase
    {
        private float _maxSize;
        private RectTransform _transform;

        protected override void Awake()
        {
            _transform = GetComponent<RectTransform>();
            // The width at Awake is treated as full, 100% width.
            _maxSize = _transform.sizeDelta.x;
        }

        public void SetValue(float value, float max)
        {
            // Example: value 30, max 120 and full width 200 give 25% and a width of 50. Values
            // above max make the bar wider than full, and a max of 0 gives a non-finite width.
            var percentage = value * 100f / max;
            var newX = percentage * _maxSize / 100f;
            _transform.sizeDelta = new Vector2(newX, _transform.sizeDelta.y);
        }
    }
}
