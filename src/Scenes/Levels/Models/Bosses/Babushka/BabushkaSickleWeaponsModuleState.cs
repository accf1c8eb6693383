/*
 * Runs the Babushka's sickle attack as a weapon-module state. OnStartup gives the view this
 * state's loadout and slots, cuts the Babushka's speed to a quarter and fires the start trigger.
 * OnStart loops a power-up sound keyed to this instance. OnEnd fires the stop trigger, stops that
 * sound and multiplies the speed back up by four. The three stage classes share the same triggers
 * and animation delay and differ only in Duration.
 */
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka
{
    public abstract class BabushkaSickleWeaponsModuleStateBase : BabushkaWeaponsModuleState
    {
        /// <summary>
        /// The inverse of the 0.25 factor in OnStartup. A speed of 2 goes to 0.5 and back to 2,
        /// exact because both factors are powers of two. The two must stay reciprocal, or every
        /// sickle attack leaves the Babushka faster or slower than before.
        /// </summary>
        private const float SpeedModifier = 4f;
        protected BabushkaSickleWeaponsModuleStateBase(Loadout loadout, Slots slots, float idleDuration) : base(loadout,
            slots, idleDuration)
        {
        }
        
        public override void OnStartup()
        {
            BabushkaWeaponsModuleView.Loadout = Loadout;
            BabushkaWeaponsModuleView.Slots = Slots;
            // The speed is scaled, not saved and restored. Any change made to Speed between
            // OnStartup and OnEnd is multiplied by 4 as well.
            BabushkaWeaponsModuleView.Babushka.Speed *= 0.25f;

            Animator.SetTrigger(TriggerStart);
        }

        public override void OnStart()
        {
            // The volume is shared across the stage's Babushkas: with TotalInStage 2 it is 0.6 / 2
            // = 0.3.
            AudioServiceView.Instance.PlayUnique(MiscSound.FireBallPowerUp, GetHashCode().ToString(), new UniqueAudioConfig()
            {
                Loop = true,
                Volume = 0.6f / BabushkaWeaponsModuleView.Babushka.TotalInStage,
                SourceGameObject = BabushkaWeaponsModuleView.gameObject,
                Pitch = 0.5f
            });
        }

        public override void OnEnd()
        {
            Animator.SetTrigger(TriggerEnd);
            AudioServiceView.Instance.StopUnique(MiscSound.FireBallPowerUp, GetHashCode().ToString());
            // This restores the speed only if OnStartup's 0.25 factor was applied first.
            BabushkaWeaponsModuleView.Babushka.Speed *= SpeedModifier;
        }
    }

    public class BabushkaSickleStage0WeaponsModuleState : BabushkaSickleWeaponsModuleStateBase
    {
        public BabushkaSickleStage0WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            // The stages get shorter, from 12 to 8 to 2 seconds, while the triggers and the 1.5
            // delay stay the same.
            Duration = 12f;
            AnimationDelay = 1.5f;
            
            TriggerStart = "CircleFiringStart";
            TriggerEnd = "CircleFiringStop";
        }
    }

    public class BabushkaSickleStage1WeaponsModuleState : BabushkaSickleWeaponsModuleStateBase
    {
        public BabushkaSickleStage1WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 8f;
            AnimationDelay = 1.5f;
            
            TriggerStart = "CircleFiringStart";
            TriggerEnd = "CircleFiringStop";
        }
    }

    public class BabushkaSickleStage2WeaponsModuleState : BabushkaSickleWeaponsModuleStateBase
    {
        public BabushkaSickleStage2WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 2f;
            AnimationDelay = 1.5f;
            
            TriggerStart = "CircleFiringStart";
            TriggerEnd = "CircleFiringStop";
        }
    }
}
