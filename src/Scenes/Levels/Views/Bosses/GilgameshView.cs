/*
 * Runs the Gilgamesh visibility cycle in FixedUpdate. Each step updates the boss stage, switches
 * to the next state once time in the current one reaches its TimeActive, and adds the fixed step
 * to the timer. OnVisible and OnInvisible switch the collider and choose which weapon module runs.
 * For a lost spacecraft, both modules stay on and two firings are allowed. Gilgamesh and both
 * module properties must be set before Start.
 */
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class GilgameshView : SpacecraftView
    {
        private float _time;
        private GilgameshState _currentState;

        public Gilgamesh Gilgamesh { get; set; }

        public GilgameshWeaponsModuleView VisibleWeaponsModule { get; set; }

        public GilgameshWeaponsModuleView InvisibleWeaponsModule { get; set; }

        protected override void Start()
        {
            base.Start();
            Gilgamesh.MaxFiringAllowed = 1;
            if (Spacecraft.IsLostSpacecraft)
            {
                Gilgamesh.MaxFiringAllowed = 2;
            }
            // The cycle always begins visible, and its enter sound and trigger play immediately.
            _currentState = new GilgameshVisibleState(Gilgamesh, Animator, AudioService);
            _currentState.OnStateEnter();
        }

        protected void FixedUpdate()
        {
            Gilgamesh.UpdateStage();
            if (_time >= _currentState.TimeActive)
            {
                _currentState.OnStateExit();
                _currentState = _currentState.NextState();
                _currentState.OnStateEnter();
                _time = 0f;
            }
            // After a switch, _time is reset and then incremented, so the new state's count starts
            // at one fixed step.
            _time += Time.fixedDeltaTime;
        }

        public void OnVisible()
        {
            // With the collider disabled while invisible, no collisions register on Gilgamesh.
            Gilgamesh.GilgameshView.GetComponent<Collider2D>().enabled = true;
            VisibleWeaponsModule.enabled = true;
            InvisibleWeaponsModule.enabled = false;
            // A lost spacecraft keeps the invisible-state module running alongside the visible
            // one.
            if (Spacecraft.IsLostSpacecraft)
            {
                InvisibleWeaponsModule.enabled = true;
            }
        }

        public void OnInvisible()
        {
            Gilgamesh.GilgameshView.GetComponent<Collider2D>().enabled = false;
            VisibleWeaponsModule.enabled = false;
            InvisibleWeaponsModule.enabled = true;
            if (Spacecraft.IsLostSpacecraft)
            {
                VisibleWeaponsModule.enabled = true;
            }
        }
    }
}
