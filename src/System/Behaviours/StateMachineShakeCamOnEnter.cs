/*
 * Starts a shared camera shake on state entry. It uses either a named preset or the manually set
 * Config.
 */
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// Behaviour that shakes the camera when a state is entered
    /// </summary>
    public class StateMachineShakeCamOnEnter : StateMachineBehaviour
    {
        public CamShakeHelpers.CamShakePresets Preset;

        [SerializeField]
        public CamShakeConfig Config;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (Preset != CamShakeHelpers.CamShakePresets.Manual)
            {
                // A preset replaces the Config field on this behaviour instance. The manually set
                // values are then lost for later entries, even if Preset is changed back to Manual
                // at runtime.
                Config = CamShakeHelpers.GetPreset(Preset);
            }

            // Goes through the shared shaker, so overlapping shakes merge by that shaker's rules.
            CamShakeHelpers.GetShakingBehaviour().StartShake(Config);
        }
    }
}
