/*
 * Maps named input axes and buttons from InputController to the IInputManager properties.
 * AxisButton samples a button once per frame and derives press and release edges from the previous
 * frame. DebunceAxisButton narrows IsActive to the press, and the AxisHoldController fields give
 * repeated steps on a held axis. The move axes are read directly, without gating.
 */
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.Unity.Services
{
    public class PcInputManager : IInputManager
    {
        private class DebounceKey
        {
            private readonly KeyCode _keyCode;
            private readonly bool _triggerOnRelease;
            private bool _isDown;

            public DebounceKey(KeyCode keyCode, bool triggerOnRelease)
            {
                _keyCode = keyCode;
                _triggerOnRelease = triggerOnRelease;
            }

            /// <summary>
            /// With triggerOnRelease it reports on release, otherwise on the press frame.
            /// </summary>
            public bool GetKey()
            {
                if (_isDown)
                {
                    // While down, the key stays down until a KeyUp frame without a new KeyDown;
                    // with triggerOnRelease, that release frame returns true.
                    _isDown = (Input.GetKeyUp(_keyCode) == false) || Input.GetKeyDown(_keyCode);
                    return _triggerOnRelease && _isDown == false;
                }
                // From up, only the press frame counts; with triggerOnRelease it just arms the
                // key.
                _isDown = Input.GetKeyDown(_keyCode);
                return _triggerOnRelease == false && _isDown;
            }
        }

        private class AxisButton
        {
            protected readonly string AxisName;
            protected int LastCheckedFrame;
            protected bool IsDown;
            protected bool WasDown;
            protected int DownFrame;

            public AxisButton(string axisName)
            {
                AxisName = axisName;
            }

            private void Update()
            {
                // Sampling once per frame keeps all queries within one frame consistent and makes
                // WasDown the previous frame's state.
                if (LastCheckedFrame == Time.frameCount) return;
                LastCheckedFrame = Time.frameCount;

                var b = InputController.GetButton(AxisName);
                WasDown = IsDown;

                if (b && IsDown == false)
                    IsDown = true;

                if (b == false)
                    IsDown = false;

                // Records the frame of the press for the replicate mode of DebunceAxisButton.
                if (WasDown == false && IsDown)
                    DownFrame = Time.frameCount;
            }

            public virtual bool IsActive()
            {
                Update();
                return IsDown;
            }

            public virtual bool IsKeyDown()
            {
                Update();
                return IsDown && !WasDown;
            }

            public virtual bool IsKeyUp()
            {
                Update();
                return !IsDown && WasDown;
            }
        }

        private class DebunceAxisButton : AxisButton
        {
            private readonly bool _replicateValueInsideFrame;

            public DebunceAxisButton(string axisName, bool replicateValueInsideFrame = false) : base(axisName)
            {
                _replicateValueInsideFrame = replicateValueInsideFrame;
            }

            public override bool IsActive()
            {
                var currentIsDown = base.IsActive();
                var currentWasDown = WasDown;
                var isKeyDown = currentIsDown && !currentWasDown;


                if (_replicateValueInsideFrame == false)
                {
                    // Marking WasDown after a press makes later calls in the same frame return
                    // false, so two reads in the press frame give true, then false.
                    WasDown = currentWasDown || isKeyDown;
                    return isKeyDown;
                }

                // In replicate mode every call in the press frame sees the press, so each reader
                // gets true; later frames return false while the button is held.
                if (DownFrame == Time.frameCount) currentWasDown = false;

                return (currentIsDown && currentWasDown == false);
            }
        }

        /// <summary>
        /// _fire is a plain AxisButton, so FireSimple is true on every held frame; the debounced
        /// buttons are true only on the press frame when read through IsActive.
        /// </summary>
        private readonly AxisButton _consumableActivate = new DebunceAxisButton("FireConsumable");
        private readonly AxisButton _consumableRight = new DebunceAxisButton("CycleConsumable");
        private readonly AxisButton _fire = new AxisButton("FireProjectile");
        private readonly AxisButton _cancel = new DebunceAxisButton("Cancel", true);
        private readonly AxisButton _dash = new DebunceAxisButton("Dash");
        private readonly AxisButton _submit = new DebunceAxisButton("Submit");
        private readonly AxisButton _startMenu = new DebunceAxisButton("StartMenu");
        /// <summary>
        /// Vertical is inverted and, for keyboard, repeats from half deflection; horizontal needs
        /// 0.8.
        /// </summary>
        private readonly AxisHoldController _verticalAxis = new AxisHoldController("Vertical", 0.5f, true);
        private readonly AxisHoldController _horizontalAxis = new AxisHoldController("Horizontal", 0.8f);

        public bool IsEnabled { get; set; }

        public bool IsDashing { get; set; }

        public float MoveHorizontal
        {
            // Raw axis value each frame, with no threshold or repeat gating.
            get { return InputController.GetAxis("Horizontal"); }
        }

        public float MoveVertical
        {
            get { return InputController.GetAxis("Vertical"); }
        }

        public bool FireSimple
        {
            get { return _fire.IsActive(); }
        }

        public bool FireSimpleUp
        {
            get { return _fire.IsKeyUp(); }
        }

        public bool FireSimpleDown
        {
            get { return _fire.IsKeyDown(); }
        }

        public bool EscapePressed
        {
            // Fires on the frame Cancel is released, not when it is pressed.
            get { return _cancel.IsKeyUp(); }
        }

        public bool Dash
        {
            get { return _dash.IsActive(); }
        }

        public bool ConsumableActivate
        {
            get { return _consumableActivate.IsActive(); }
        }

        public bool ConsumableCycleRight
        {
            get { return _consumableRight.IsActive(); }
        }

        public bool ConsumableCycleLeft
        {
            get { return false; }
        }

        public bool Ok
        {
            get { return _submit.IsActive(); }
        }

        public bool StartMenuPressed
        {
            get { return _startMenu.IsKeyDown(); }
        }

        public AxisHoldController VerticalAxis
        {
            get { return _verticalAxis; }
        }

        public AxisHoldController HorizontalAxis
        {
            get { return _horizontalAxis; }
        }
    }
}
