/*
 * Switches a PointEffector2D between pulling, pushing and off by changing the sign of its force. A
 * negative force attracts, a positive one repels and zero is neutral. Initialize must run after
 * Awake and before the other methods, because it records the base magnitude that every later state
 * scales. StopAttraction fires a short repel burst and then tries to return to neutral.
 */
namespace Assets.Scripts.Scenes.Components.Elements {
    using global::System.Collections;

    using UnityEngine;

    using IOToolkit.Views;

    [RequireComponent(typeof(PointEffector2D))]
    public class PointEffectorView : ViewBase {
        private PointEffector2D _attracter;
        private float _forceMagnitude;
        private EffectorState _state;

        public enum EffectorState {
            Neutral,
            Attracting,
            Repelling
        }

        protected override void Awake() {
            base.Awake();
            _attracter = GetComponent<PointEffector2D>();
        }
        
        public void Initialize(EffectorState initialState) {
            _state = initialState;
            // The magnitude configured on the component becomes the base, and every state change
            // later overwrites the component's own value. If this is skipped, the base stays 0.
            _forceMagnitude = _attracter.forceMagnitude;
            SetEffectorState(initialState);
        }
        
        public void Neutral() {
            // Neutral is ignored while attracting, so an active pull can only be ended by repel,
            // either directly or through StopAttraction.
            if (_state == EffectorState.Attracting) {
                return;
            }
            SetEffectorState(EffectorState.Neutral);
        }

        public void Attract(int multiplier = 1) {
            SetEffectorState(EffectorState.Attracting, multiplier);
        }

        public void Repel(int multiplier = 1) {
            SetEffectorState(EffectorState.Repelling, multiplier);
        }

        public void StopAttraction(int multiplier = 1) {
            StartCoroutine(BurstRepel(multiplier));
        }

        /// <summary>
        /// Setting the state to Repelling first is what lets the later Neutral call succeed. After
        /// 0.25 seconds the force drops to zero, unless something has switched to attracting in the
        /// meantime.
        /// </summary>
        private IEnumerator BurstRepel(int multiplier = 1) {
            SetEffectorState(EffectorState.Repelling, multiplier);
            yield return new WaitForSeconds(0.25f);
            Neutral();
        }
        
        private void SetEffectorState(EffectorState newState, int multiplier = 1) {
            if (_attracter == null) {
                return;
            }
            switch (newState) {
                case EffectorState.Attracting:
                    _state = EffectorState.Attracting;
                    // Mathf.Abs makes the sign depend only on the state, not on the sign of the
                    // base or the multiplier. Example: base 10 with multiplier 2 gives -20 here
                    // and +20 when repelling.
                    _attracter.forceMagnitude = -Mathf.Abs(_forceMagnitude * multiplier);
                    break;
                case EffectorState.Repelling:
                    _state = EffectorState.Repelling;
                    _attracter.forceMagnitude = Mathf.Abs(_forceMagnitude * multiplier);
                    break;
                default:
                    _state = EffectorState.Neutral;
                    _attracter.forceMagnitude = 0;
                    break;
            }
        }
    }
}
