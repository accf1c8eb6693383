/*
 * Runs the Babushka's hammer attack as a weapon-module state. OnStartup gives the view this
 * state's loadout and slots and fires the start trigger. OnStart saves the Babushka's speed and
 * stops it. OnEnd fires the stop trigger and writes the saved speed back. OnFireWeapon plays a
 * one-shot charge sound. Stage 2 and 3 differ in triggers and Duration.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas
{
    public abstract class BabushkaHammerWeaponsModuleStateBase : BabushkaWeaponsModuleState
    {
        /// <summary>
        /// Saved in OnStart, not OnStartup, so the Babushka keeps moving during the startup
        /// animation. If OnEnd runs without a prior OnStart, it writes the default 0.
        /// </summary>
        private float _speed;

        protected BabushkaHammerWeaponsModuleStateBase(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
        }

        public override void OnStartup()
        {
            BabushkaWeaponsModuleView.Loadout = Loadout;
            BabushkaWeaponsModuleView.Slots = Slots;

            Animator.SetTrigger(TriggerStart);
        }

        public override void OnStart()
        {
            base.OnStart();
            _speed = BabushkaWeaponsModuleView.Babushka.Speed;
            BabushkaWeaponsModuleView.Babushka.Speed = 0;
        }

        public override void OnEnd()
        {
            Animator.SetTrigger(TriggerEnd);
            BabushkaWeaponsModuleView.Babushka.Speed = _speed;
        }

        public override void OnFireWeapon()
        {
            // There is no Loop flag and no StopUnique in OnEnd, unlike the laser and sickle
            // sounds. The volume is shared across the stage: with TotalInStage 2 it is 0.8 / 2 =
            // 0.4.
            AudioServiceView.Instance.PlayUnique(MiscSound.HamerChargeFull, GetHashCode().ToString(),
                new UniqueAudioConfig()
                {
                    Volume = 0.8f / BabushkaWeaponsModuleView.Babushka.TotalInStage,
                    SourceGameObject = BabushkaWeaponsModuleView.gameObject,
                    Pitch = 0.6f
                });
        }
    }

    public class BabushkaHammerStage2WeaponsModuleState : BabushkaHammerWeaponsModuleStateBase
    {
        public BabushkaHammerStage2WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            TriggerStart = "EyeFiringStart";
            TriggerEnd = "EyeFiringStop";
            // Stage 2 fires for 6 seconds and stage 3 for 3, both after a 1-second animation
            // delay.
            Duration = 6f;
            AnimationDelay = 1f;
        }
    }
    
    public class BabushkaHammerStage3WeaponsModuleState : BabushkaHammerWeaponsModuleStateBase
    {
        public BabushkaHammerStage3WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            TriggerStart = "CircleFiringStart";
            TriggerEnd = "CircleFiringStop";
            Duration = 3f;
            AnimationDelay = 1f;
        }
    }
}
