/*
 * Decrements the right firing integer parameter on each exit of its animator state and fires the
 * right weapons module on that object when it reaches exactly zero.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class HoberMallowOnRightFiringExit : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var triggerValue =
                animator.GetInteger(HoberMallowBossData.TriggerRightFiring) - 1;
            animator.SetInteger(HoberMallowBossData.TriggerRightFiring, triggerValue);
            // A start of 1 fires on the first exit; 0 becomes -1 without firing.
            if (triggerValue == 0)
            {
                var boss = animator.gameObject;
                var rightModule = boss.GetComponent<HoberMallowRightWeaponsModuleView>();
                rightModule.Fire();
            }
        }
    }
}
