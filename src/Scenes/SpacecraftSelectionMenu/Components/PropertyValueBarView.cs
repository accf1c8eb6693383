/*
 * Draws one ship property as a name, an animated number and a horizontal bar, with an optional
 * preview bar that compares another value against it. UpdateValue stores the value and a target
 * bar width, and UpdatePreview stores a target preview width. Update then eases both bars toward
 * their targets every frame. Bar widths are scaled against the bar's own width at the first
 * UpdateValue call, so the prefab's bar must start at full length. Nothing animates until
 * UpdateValue has run once.
 */
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class PropertyValueBarView : ViewBase
    {
        public GameObject PropName;
        public GameObject PropValue;
        public GameObject BarValue;
        public GameObject PreviewValue;
        public GameObject PreviewBg;

        private float _barMaxSize;
        private RectTransform _barRect;

        private RectTransform _previewBarRect;
        private RectTransform _previewBgBarRect;

        private float _currentBarWidth;
        private float _previewBarWidth;

        private float _value;
        private float _valueBoxSize;
        private bool _initialized;
        private Color _previewDefaultColor;
        private Color _previewOverflowColor;
        private Image _previewImage;

        private PropertyMetadataValue _propertyData;

        private RectTransform BarTransform => _barRect ?? (_barRect = BarValue.GetComponent<RectTransform>());
        private RectTransform PreviewBarTransform => _previewBarRect ?? (_previewBarRect = PreviewValue.GetComponent<RectTransform>());
        private RectTransform PreviewBgBarTransform => _previewBgBarRect ?? (_previewBgBarRect = PreviewBg.GetComponent<RectTransform>());

        public PropertyMetadataValue PropertyData
        {
            get { return _propertyData; }
            set
            {
                _propertyData = value;

                // A non-null value also renames this GameObject to the property's Name.
                if (value != null)
                {
                    name = _propertyData.Name;
                }
            }

        }

        protected override void Start()
        {
            base.Start();

            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

            if (PreviewValue != null)
            {
                _previewImage = PreviewValue.GetComponent<Image>();
                _previewDefaultColor = _previewImage.color;
                // The overflow tint is pure red at 0.7 alpha. The default is whatever color the
                // preview Image has in the prefab.
                _previewOverflowColor = new Color(Color.red.r, Color.red.g, Color.red.b, 0.7f);

                if (PreviewBarTransform != false)
                {
                    // Both preview bars start collapsed to zero width and keep their height.
                    PreviewBarTransform.sizeDelta = new Vector2(0, PreviewBarTransform.sizeDelta.y);
                    PreviewBgBarTransform.sizeDelta = new Vector2(0, PreviewBgBarTransform.sizeDelta.y);
                }


            }
        }

        public void UpdateValue(float value)
        {
            _initialized = true;

            // The bar's width at the first call is taken as full scale. Later calls keep it,
            // because by then the bar has been resized.
            if (_barMaxSize == 0)
            {
                _barMaxSize = BarTransform.sizeDelta.x;
            }

            UpdateLanguageSpecificComponents();

            _value = PropValue.GetComponent<NumberAnimator>().Value = value;

            // This width is both the animation target and the cap and x offset for the preview
            // bar.
            _currentBarWidth = _valueBoxSize = GetRelativeBarWidth(value);
        }

        private float GetRelativeBarWidth(float value)
        {
            // Width is value / (Max - Min) of full scale, and Min is not subtracted from the
            // value. For example, Min 0, Max 200, value 50 and full width 300 give 25%, so the bar
            // is 75 units wide.
            float range = PropertyData.Max - PropertyData.Min;
            float percent = value * 100 / range;
            return percent * _barMaxSize / 100;
        }

        public void UpdatePreview(float value)
        {
            // Start must have run first, because _previewImage is only fetched there.
            var width = GetRelativeBarWidth(value);
            // A preview wider than the current value turns red and is capped at the value's width.
            // With a value width of 75 and a preview width of 90, the bar shows 75 units in red.
            _previewImage.color = (width > _valueBoxSize) ? _previewOverflowColor : _previewDefaultColor;

            _previewBarWidth = Mathf.Min(width, _valueBoxSize);
        }

        private void SetAnchor(RectTransform transform, Vector2 pos)
        {
            transform.anchorMin = transform.anchorMax = transform.pivot = pos;
        }

        protected override void UpdateLanguageSpecificComponents()
        {
            if (PropertyData != null && PropName != null)
            {
                PropName.GetComponent<Text>().text = ResourceManager.GetString(PropertyData.Name.ToLower());
            }
        }

        void Update()
        {
            if (!_initialized)
            {
                return;
            }

            GrowPropBar(.08f);

            if (PreviewBg != null)
            {
                // Grow preview bars.
                GrowPreviewBar(.08f);
            }
        }

        private void GrowPreviewBar(float fillSpeed)
        {
            // When no preview is requested, both preview bars snap back to zero width at once
            // instead of easing.
            if (_previewBarWidth == 0)
            {
                if (PreviewBgBarTransform.sizeDelta.x == 0)
                    return;

                PreviewBarTransform.sizeDelta = PreviewBarTransform.sizeDelta - new Vector2(PreviewBarTransform.sizeDelta.x, 0);
                PreviewBgBarTransform.sizeDelta = PreviewBgBarTransform.sizeDelta - new Vector2(PreviewBgBarTransform.sizeDelta.x, 0);

                return;
            }

            // The preview bars are placed at an x equal to the value bar's target width.
            PreviewBarTransform.localPosition = PreviewBgBarTransform.localPosition = new Vector2(_valueBoxSize, 0);


            float width = PreviewBarTransform.sizeDelta.x;

            if (width == _previewBarWidth)
            {
                return;
            }

            // This uses the same easing as GrowPropBar. Both preview bars get the same increment,
            // so their widths stay equal.
            var delta = new Vector2((_previewBarWidth - width) * fillSpeed, 0);
            PreviewBarTransform.sizeDelta += delta;
            PreviewBgBarTransform.sizeDelta += delta;
        }

        private void GrowPropBar(float fillSpeed)
        {
            float width = BarTransform.sizeDelta.x;

            if (width == _currentBarWidth)
            {
                return;
            }

            // Each frame adds 8% of the remaining gap, so growth slows near the target. Growing
            // from 0 toward 100 gives widths of 8, then 15.36, then 22.13, and so on.
            var delta = new Vector2((_currentBarWidth - width) * fillSpeed, 0);
            BarTransform.sizeDelta += delta;
        }
    }
}
