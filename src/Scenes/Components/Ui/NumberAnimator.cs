using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// Counts the number in the Text on this object towards Value, a share of the way each frame,
    /// and shows it with Format.
    /// </summary>
    public class NumberAnimator : MonoBehaviour
    {
        public string Format = "0.##";

        /// <summary>
        /// Share of the remaining distance covered each frame.
        /// </summary>
        public float Speed = 0.2f;

        private float _shown;
        private bool _written;
        private Text _label;

        public float Value { get; set; }

        private void Update()
        {
            if (_written && _shown == Value) return;
            _shown = Mathf.Abs(Value - _shown) < 0.01f ? Value : Mathf.Lerp(_shown, Value, Speed);
            if (_label == null) _label = GetComponent<Text>();
            if (_label == null) return;
            _label.text = _shown.ToString(Format);
            _written = true;
        }
    }
}
