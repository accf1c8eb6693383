/*
 * Ties the boss recharge sound to its animator state: the shared audio service plays it as a
 * unique sound on state enter and stops that same unique sound on state exit.
 */
using Assets.Scripts.Unity.Services;
using UnityEngine;
using MiscSound = Assets.Scripts.System.Services.MiscSound;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class HoberMallowRechargeStateMachineBehaviour : StateMachineBehaviour
    {
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateEnter(animator, stateInfo, layerIndex);
            AudioServiceView.Instance.PlayUnique(MiscSound.HoberMallowRecharge, null, null);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            base.OnStateExit(animator, stateInfo, layerIndex);
            // Stop must name the same sound as the play call.
            AudioServiceView.Instance.StopUnique(MiscSound.HoberMallowRecharge, null);
        }
    }
}
