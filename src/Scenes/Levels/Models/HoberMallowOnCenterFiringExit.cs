/*
 * On each exit from its animator state, lowers the center firing integer parameter by one and
 * fires the center weapons module on the animator's own object when it lands on exactly zero.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class HoberMallowOnCenterFiringExit : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var triggerValue =
                animator.GetInteger(HoberMallowBossData.TriggerCenterFiring) - 1;
            animator.SetInteger(HoberMallowBossData.TriggerCenterFiring, triggerValue);
            // A value of 3 fires on the third exit.
            if (triggerValue == 0)
            {
                var boss = animator.gameObject;
                var centerModule = boss.GetComponent<HoberMallowCenterWeaponsModuleView>();
                centerModule.Fire();
            }
        }
    }
}
