/*
 * Drives a boss's weapons through a repeating cycle of randomly chosen states taken from the
 * Babushka model. Each cycle waits the previous state's idle time, then picks a state and runs its
 * startup. After the state's animation delay it starts the state and fires for the state's
 * duration. It then stops firing, ends the state and schedules the next cycle.
 */
using System.Collections;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public class BabushkaWeaponsModuleView : BabushkaWeaponsModuleViewBase
    {
        protected override void Start()
        {
            base.Start();
            // Requires Babushka to be assigned before Start. Each state is initialized with this
            // view before any state is used.
            WeaponModuleActiveStates = Babushka.WeaponModuleActiveStates;
            foreach (var state in WeaponModuleActiveStates)
            {
                state.Initialize(this);
            }
            // The first pick only sets the initial idle wait. The cycle picks a new state after
            // that wait.
            CurrentState = GetRandomState();
            this.AiManager.IsEnabled = false;
            this.AiManager.FireSimple = false;
            StartCoroutine(StartActiveState(CurrentState.IdleDuration));
        }

        IEnumerator StartActiveState(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            CurrentState = GetRandomState();
            CurrentState.OnStartup();
            yield return new WaitForSeconds(CurrentState.AnimationDelay);
            CurrentState.OnStart();
            this.AiManager.IsEnabled = true;
            this.AiManager.FireSimple = true;
            yield return new WaitForSeconds(CurrentState.Duration);
            // Only FireSimple is switched off here. The AI manager stays enabled between states.
            this.AiManager.FireSimple = false;
            CurrentState.OnEnd();
            // Each cycle starts the next one in a new coroutine and then finishes, so only one
            // cycle is pending at a time.
            StartCoroutine(StartActiveState(CurrentState.IdleDuration));
        }

        /// <summary>
        /// Fire events are forwarded to whichever state is current.
        /// </summary>
        protected override void OnFireWeapon()
        {
            CurrentState.OnFireWeapon();
        }

        Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka.BabushkaWeaponsModuleState GetRandomState()
        {
            var i = RandomHelpers.Range(0, this.WeaponModuleActiveStates.Count);
            return WeaponModuleActiveStates[i];
        }
    }
}
