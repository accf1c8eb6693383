/*
 * Two-state cycle for Gilgamesh. The visible and invisible states each create the other from
 * NextState. Each reads its duration from the Gilgamesh config for the current stage when
 * constructed, and on entering plays a portal sound and sets an Animator trigger. GilgameshView
 * calls OnStateExit, NextState and OnStateEnter in that order once TimeActive has elapsed. Both
 * weapon module references are copied from the model at construction.
 */
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public abstract class GilgameshState
    {
        protected Gilgamesh Gilgamesh;
        protected Animator Animator;
        protected GilgameshWeaponsModuleView VisibleWeaponsModule;
        protected GilgameshWeaponsModuleView InvisibleWeaponsModule;
        protected IAudioService AudioService;
        protected MiscSound OnStateEnterSfx;
        protected UniqueAudioConfig AudioConfig;

        protected GilgameshState(Gilgamesh gilgamesh, Animator animator, IAudioService audioService)
        {
            Gilgamesh = gilgamesh;
            Animator = animator;
            AudioService = audioService;
            VisibleWeaponsModule = gilgamesh.VisibleWeaponsModuleView;
            InvisibleWeaponsModule = gilgamesh.InvisibleWeaponsModuleView;
            // Both portal sounds share this volume of 2.
            AudioConfig = new UniqueAudioConfig { Volume = 2f };
        }

        public float TimeActive { get; set; }

        public abstract GilgameshState NextState();

        public abstract void OnStateEnter();

        /// <summary>
        /// Does nothing by default; neither state overrides it.
        /// </summary>
        public virtual void OnStateExit()
        {
        }
    }

    public class GilgameshVisibleState : GilgameshState
    {
        public GilgameshVisibleState(Gilgamesh gilgamesh, Animator animator, IAudioService audioService)
            : base(gilgamesh, animator, audioService)
        {
            // The duration is fixed when the state is created: with CurrentStage 1 it is
            // IntervalVisible[1], and a stage change during the state only affects the next state.
            // The stage must be a valid index into the array.
            TimeActive = Gilgamesh.Config.IntervalVisible[Gilgamesh.CurrentStage];
            OnStateEnterSfx = MiscSound.GilgameshPortalIn;
        }

        public override GilgameshState NextState()
        {
            return new GilgameshInvisibleState(Gilgamesh, Animator, AudioService);
        }

        public override void OnStateEnter()
        {
            AudioService.PlayUnique(OnStateEnterSfx, null, AudioConfig);
            Animator.SetTrigger("Enter");
        }
    }

    public class GilgameshInvisibleState : GilgameshState
    {
        public GilgameshInvisibleState(Gilgamesh gilgamesh, Animator animator, IAudioService audioService)
            : base(gilgamesh, animator, audioService)
        {
            // Reads the invisible interval for the current stage in the same way.
            TimeActive = Gilgamesh.Config.IntervalInvisible[Gilgamesh.CurrentStage];
            OnStateEnterSfx = MiscSound.GilgameshPortalOut;
        }

        public override GilgameshState NextState()
        {
            return new GilgameshVisibleState(Gilgamesh, Animator, AudioService);
        }

        public override void OnStateEnter()
        {
            AudioService.PlayUnique(OnStateEnterSfx, null, AudioConfig);
            Animator.SetTrigger("Exit");
        }
    }
}
