/*
 * Switches sprites, UI graphics, buttons and animators between their normal look and a gold look
 * based on the options in MetricsController. The base class removes itself at Start when the gold
 * DLC flag is off. Otherwise Update compares IsGoldUiEnabled with _isGold and calls SetGoldUi or
 * SetNormalUi only when the two differ, so each switch runs once. Each subclass caches its
 * component's original colour or animator controller in Start after base.Start, and SetNormalUi
 * restores it. Gold colours are built by passing the original alpha to ChangeAlpha.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours.UI
{
    public abstract class ToGoldBehaviourBase : ViewBase
    {
        /// <summary>
        /// Starts false to match the untouched component, so nothing is changed until the gold
        /// option is first seen as on.
        /// </summary>
        private bool _isGold;

        protected override void Start()
        {
            base.Start();

            if (MetricsController.Instance.Metrics.OptionsData.IsGoldDlcUnlocked == false)
            {
                // Unity destroys the component at the end of the frame, so the subclass Start code
                // after base.Start still runs and caches its component.
                Destroy(this);
                return;
            }
        }

        private void Update()
        {
            // The options are read every frame, so changing them takes effect on the next Update
            // without any event.
            if (MetricsController.Instance.Metrics.OptionsData.IsGoldUiEnabled && !_isGold)
            {
                this.SetGoldUi();
                _isGold = true;
            }
            else if (!MetricsController.Instance.Metrics.OptionsData.IsGoldUiEnabled && _isGold)
            {
                this.SetNormalUi();
                _isGold = false;
            }
        }

        /// <summary>
        /// A static, writable field shared by every subclass.
        /// </summary>
        public static Color GoldColor = new Color32(202, 121, 9, 255);
        protected abstract void SetNormalUi();
        protected abstract void SetGoldUi();
    }
    public class ToGoldSpriteRendererBehaviour : ToGoldBehaviourBase
    {
        private SpriteRenderer _comp;
        private Color _original;

        protected override void Start()
        {
            base.Start();

            // Needs a SpriteRenderer on the same object; the colour cached here is what
            // SetNormalUi restores.
            _comp = this.GetComponent<SpriteRenderer>();
            _original = _comp.color;
        }

        protected override void SetNormalUi()
        {
            _comp.color = _original;
        }

        protected override void SetGoldUi()
        {
            _comp.color = GoldColor.ChangeAlpha(_original.a);
        }
    }
    public class ToGoldOutlineBehaviour : ToGoldBehaviourBase
    {
        private Outline _comp;
        private Color _original;

        protected override void Start()
        {
            base.Start();

            // Caches the Outline effect colour, not a graphic colour.
            _comp = this.GetComponent<Outline>();
            _original = _comp.effectColor;
        }

        protected override void SetNormalUi()
        {
            _comp.effectColor = _original;
        }

        protected override void SetGoldUi()
        {
            _comp.effectColor = GoldColor.ChangeAlpha(_original.a);
        }
    }
    public class ToGoldImageBehaviour : ToGoldBehaviourBase
    {
        private Image _comp;
        private Color _original;

        protected override void Start()
        {
            base.Start();

            _comp = this.GetComponent<Image>();
            _original = _comp.color;
        }

        protected override void SetNormalUi()
        {
            _comp.color = _original;
        }

        protected override void SetGoldUi()
        {
            _comp.color = GoldColor.ChangeAlpha(_original.a);
        }
    }

    public class ToGoldButtonBehaviour : ToGoldBehaviourBase
    {
        private Color _hightlighColor;
        private Color _normalColor;
        private Button _but;
        /// <summary>
        /// When false, only the highlight colour turns gold and the button keeps its current normal
        /// colour.
        /// </summary>
        public bool AlsoNormal = false;

        protected override void Start()
        {
            base.Start();

            // Caches both colours before any gold switch, so SetNormalUi can restore the values
            // from before the first switch.
            _but = GetComponent<Button>();

            _hightlighColor = _but.colors.highlightedColor;
            _normalColor = _but.colors.normalColor;
        }

        protected override void SetNormalUi()
        {
            // Button.colors is a struct, so a full block has to be rebuilt and assigned back.
            _but.colors = CreateColorBlock(_but.colors, _hightlighColor, !AlsoNormal ? _but.colors.normalColor : _normalColor);
        }

        protected override void SetGoldUi()
        {
            // With AlsoNormal, the normal colour also turns gold, using the highlight colour's
            // alpha.
            _but.colors = CreateColorBlock(_but.colors, GoldColor.ChangeAlpha(_hightlighColor.a), !AlsoNormal ? _but.colors.normalColor : GoldColor.ChangeAlpha(_hightlighColor.a));
        }

        /// <summary>
        /// Returns a copy of block in which each colour passed as non-null replaces the one in
        /// block, and colorMultiplier and fadeDuration are carried over. For example, passing only
        /// highlightColor changes just the highlight.
        /// </summary>
        public static ColorBlock CreateColorBlock(ColorBlock block, Color? highlightColor = null,
            Color? normalColor = null, Color? pressedColor = null, Color? disabledColor = null)
        {
            return new ColorBlock()
            {
                highlightedColor = highlightColor == null ? block.highlightedColor : highlightColor.Value,
                disabledColor = disabledColor == null ? block.disabledColor : disabledColor.Value,
                normalColor = normalColor == null ? block.normalColor : normalColor.Value,
                pressedColor = pressedColor == null ? block.pressedColor : pressedColor.Value,
                colorMultiplier = block.colorMultiplier,
                fadeDuration = block.fadeDuration
            };
        }
    }

    public class ToGoldTextBehaviour : ToGoldBehaviourBase
    {
        private Text _comp;
        private Color _original;

        protected override void Start()
        {
            base.Start();

            // Needs a Text on the same object.
            _comp = this.GetComponent<Text>();
            _original = _comp.color;
        }

        protected override void SetNormalUi()
        {
            _comp.color = _original;
        }

        protected override void SetGoldUi()
        {
            _comp.color = GoldColor.ChangeAlpha(_original.a);
        }
    }
    public class ToGoldAnimatorBehaviour : ToGoldBehaviourBase
    {
        /// <summary>
        /// Set in the inspector; SetGoldUi assigns it as it is.
        /// </summary>
        public RuntimeAnimatorController GoldAnimatorController;
        private Animator _anim;
        private RuntimeAnimatorController _startValue;

        protected override void Start()
        {
            base.Start();

            _anim = GetComponent<Animator>();
            // The controller present at Start is what SetNormalUi puts back.
            _startValue = _anim.runtimeAnimatorController;
        }

        protected override void SetNormalUi()
        {
            _anim.runtimeAnimatorController = _startValue;
        }

        protected override void SetGoldUi()
        {
            _anim.runtimeAnimatorController = GoldAnimatorController;
        }
    }
}
