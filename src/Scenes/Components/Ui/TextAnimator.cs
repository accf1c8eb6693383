using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// Types a text into the Text below it, a few letters a frame, on real time so it also runs
    /// in paused menus. Setting Text starts over from the first letter.
    /// </summary>
    public class TextAnimator : MonoBehaviour
    {
        public float LettersPerSecond = 60f;

        private string _text = string.Empty;
        private float _startTime;
        private int _shown = -1;
        private Text _label;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                _startTime = Time.unscaledTime;
                _shown = -1;
                Show(0);
            }
        }

        private void Update()
        {
            if (_shown >= _text.Length) return;
            Show(Mathf.Min(_text.Length, (int) ((Time.unscaledTime - _startTime) * LettersPerSecond)));
        }

        private void Show(int letters)
        {
            if (letters == _shown) return;
            if (_label == null) _label = GetComponentInChildren<Text>();
            if (_label == null) return;
            _shown = letters;
            _label.text = _text.Substring(0, letters);
        }
    }
}
