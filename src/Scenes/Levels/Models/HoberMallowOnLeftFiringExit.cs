/*
 * Counts exits from its animator state in the left firing integer parameter, decrementing it each
 * time, and fires the left weapons module on the same object on the exit that brings it to zero.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class HoberMallowOnLeftFiringExit : StateMachineBehaviour 
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var triggerValue =
                animator.GetInteger(HoberMallowBossData.TriggerLeftFiring) - 1;
            animator.SetInteger(HoberMallowBossData.TriggerLeftFiring, triggerValue);
            // Starting from 2, the second exit fires.
            if (triggerValue == 0)
            {
                var boss = animator.gameObject;
                var leftModule = boss.GetComponent<HoberMallowLeftWeaponsModuleView>();
                leftModule.Fire();
            }
        }
    }
}
