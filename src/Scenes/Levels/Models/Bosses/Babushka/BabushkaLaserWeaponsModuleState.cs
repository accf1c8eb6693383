/*
 * Runs the Babushka boss's laser attacks as weapon-module states. The abstract base hands its
 * loadout and slots to the view and fires the open trigger in OnStartup. OnStart loops a charge
 * sound and can spin the module through NonRigidbodyRotatingBehaviour. OnEnd stops the sound,
 * fires the close trigger and stops any spin. Stage 0 and 1 only set timings, triggers and a spin
 * speed. Stage 2 and 3 hold the Babushka still for the attack, aim every slot to the player's side
 * and restore the saved speed in OnEnd.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka
{
    public abstract class BabushkaLaserWeaponsModuleStateBase : BabushkaWeaponsModuleState
    {
        /// <summary>
        /// Fetched in Initialize and null when the view's GameObject has no such component; OnStart
        /// and OnEnd then skip the rotation steps.
        /// </summary>
        private NonRigidbodyRotatingBehaviour _rotatingBehaviour;

        /// <summary>
        /// Zero means this stage does not rotate; stages 2 and 3 set it to 0, so only stages 0 and
        /// 1 spin.
        /// </summary>
        protected float AngularSpeed { get; set; }

        protected BabushkaLaserWeaponsModuleStateBase(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
        }

        public override void Initialize(BabushkaWeaponsModuleView babushkaWeaponsModuleView)
        {
            base.Initialize(babushkaWeaponsModuleView);
            // Unity's GetComponent returns null when the component is missing, which the null
            // checks in OnStart and OnEnd allow for.
            _rotatingBehaviour = babushkaWeaponsModuleView.GetComponent<NonRigidbodyRotatingBehaviour>();
        }
        
        public override void OnStartup()
        {
            // The view takes this state's loadout and slots before the animation starts, so it
            // fires this stage's weapons rather than the previous state's.
            BabushkaWeaponsModuleView.Loadout = Loadout;
            BabushkaWeaponsModuleView.Slots = Slots;

            Animator.SetTrigger(TriggerStart);
        }

        public override void OnStart()
        {
            // The key is this instance's hash code, so StopUnique in OnEnd stops this same sound.
            // Volume is split among the Babushkas of the stage: with TotalInStage 2 it is 0.7 / 2
            // = 0.35.
            AudioServiceView.Instance.PlayUnique(MiscSound.HoberMallowRecharge, GetHashCode().ToString(), new UniqueAudioConfig()
            {
                Loop = true,
                Volume = 0.7f / BabushkaWeaponsModuleView.Babushka.TotalInStage,
                SourceGameObject = BabushkaWeaponsModuleView.gameObject,
                Pitch = 0.7f
            });

            // The sound still plays when there is no spin; only the rotation setup is skipped.
            if (AngularSpeed == 0 || _rotatingBehaviour == null)
            {
                return;
            }
            
            _rotatingBehaviour.AngularSpeed = AngularSpeed;
            _rotatingBehaviour.enabled = true;
        }

        public override void OnEnd()
        {
            AudioServiceView.Instance.StopUnique(MiscSound.HoberMallowRecharge, GetHashCode().ToString());

            Animator.SetTrigger(TriggerEnd);

            // The same guard as OnStart, so the behaviour is reset only when OnStart could have
            // turned it on.
            if (AngularSpeed == 0 || _rotatingBehaviour == null)
            {
                return;
            }
            
            // The speed is set to 0 as well as the behaviour being disabled, so it does not spin
            // again if something else re-enables it.
            _rotatingBehaviour.AngularSpeed = 0;
            _rotatingBehaviour.enabled = false;
        }
    }

    public class BabushkaLaserStage0WeaponsModuleState : BabushkaLaserWeaponsModuleStateBase
    {
        public BabushkaLaserStage0WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 5f;
            AnimationDelay = 1f;
            // Passed unchanged to NonRigidbodyRotatingBehaviour.AngularSpeed in OnStart; stage 1
            // uses a slower 135.
            AngularSpeed = 180;
            
            TriggerStart = "LeftOpen";
            TriggerEnd = "LeftClose";
        }
    }
    
    public class BabushkaLaserStage1WeaponsModuleState : BabushkaLaserWeaponsModuleStateBase
    {
        public BabushkaLaserStage1WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 4f;
            AnimationDelay = 1f;
            AngularSpeed = 135f;
            
            TriggerStart = "MiddleOpen";
            TriggerEnd = "MiddleClose";
        }
    }

    public class BabushkaLaserStage2WeaponsModuleState : BabushkaLaserWeaponsModuleStateBase
    {
        /// <summary>
        /// The Babushka's speed from before OnStartup, written back in OnEnd.
        /// </summary>
        private float _speed;
        public BabushkaLaserStage2WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 1f;
            AnimationDelay = 2f;
            AngularSpeed = 0;
            
            TriggerStart = "BottomFiringStart";
            TriggerEnd = "BottomFiringStop";
        }

        public override void OnStartup()
        {
            // The speed is saved before it is zeroed. OnEnd restores it, so the Babushka stays in
            // place from the startup animation to the end of firing.
            _speed = BabushkaWeaponsModuleView.Babushka.Speed;
            BabushkaWeaponsModuleView.Babushka.Speed = 0;
            
            base.OnStartup();
            
        }

        public override void OnStart()
        {
            // The base plays the charge sound; AngularSpeed is 0, so nothing rotates.
            base.OnStart();

            if (BabushkaWeaponsModuleView.PlayerView == null)
            {
                return;
            }

            var playerPosition = BabushkaWeaponsModuleView.PlayerView.transform.position;

            // The player's x picks the side. Player to the right gives every slot -90, and a
            // player to the left or at exactly the same x gives 90.
            if (playerPosition.x > BabushkaWeaponsModuleView.transform.position.x)
            {
                foreach (var slot in BabushkaWeaponsModuleView.Slots)
                {
                    slot.Rotation = -90;
                }
            }
            else
            {
                foreach (var slot in BabushkaWeaponsModuleView.Slots)
                {
                    slot.Rotation = 90;
                }
            }
        }

        public override void OnEnd()
        {
            BabushkaWeaponsModuleView.Babushka.Speed = _speed;
            base.OnEnd();
        }
    }
    
    public class BabushkaLaserStage3WeaponsModuleState : BabushkaLaserWeaponsModuleStateBase
    {
        private float _speed;
        public BabushkaLaserStage3WeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout, slots, idleDuration)
        {
            Duration = 2f;
            AnimationDelay = 1f;
            AngularSpeed = 0;
            
            // Placeholders only. OnStartup replaces both with side-specific triggers once a player
            // exists.
            TriggerStart = string.Empty;
            TriggerEnd = string.Empty;
        }

        public override void OnStartup()
        {
            // The speed is saved first, for OnEnd to restore. Without a player, nothing else here
            // runs: speed is untouched, the view keeps its previous loadout and slots, and no
            // trigger fires.
            _speed = BabushkaWeaponsModuleView.Babushka.Speed;
            if (BabushkaWeaponsModuleView.PlayerView == null)
            {
                return;
            }

            BabushkaWeaponsModuleView.Babushka.Speed = 0;
            
            var playerPosition = BabushkaWeaponsModuleView.PlayerView.transform.position;
            
            // The side check matches the one in OnStart, so the opening animation and the slot
            // rotation face the same way unless the player crosses between the two calls.
            if (playerPosition.x > BabushkaWeaponsModuleView.transform.position.x)
            {
                TriggerStart = "LeftOpenStart";
                TriggerEnd = "LeftOpenStop";
            }
            else
            {
                TriggerStart = "RightOpenStart";
                TriggerEnd = "RightOpenStop";
            }
            
            // The base is called last, so it fires the TriggerStart chosen above and gives the
            // view this state's loadout and slots.
            base.OnStartup();
        }

        public override void OnStart()
        {
            base.OnStart();

            if (BabushkaWeaponsModuleView.PlayerView == null)
            {
                return;
            }
            
            var playerPosition = BabushkaWeaponsModuleView.PlayerView.transform.position;

            if (playerPosition.x > BabushkaWeaponsModuleView.transform.position.x)
            {
                foreach (var slot in BabushkaWeaponsModuleView.Slots)
                {
                    slot.Rotation = -90;
                }
            }
            else
            {
                foreach (var slot in BabushkaWeaponsModuleView.Slots)
                {
                    slot.Rotation = 90;
                }
            }
        }

        public override void OnEnd()
        {
            // When OnStartup returned early, _speed is the speed that was never changed, so
            // writing it back leaves the speed as it was.
            BabushkaWeaponsModuleView.Babushka.Speed = _speed;
            base.OnEnd();
        }
    }
}
