/*
 * Runs a boss that copies the player's ship. It takes the player's animator controller and speed,
 * plus a half-damage clone of the player's loadout, then escalates through health stages reported
 * by the bound Mirror model. Start must run first, because it creates the AI controller, casts the
 * model into _mirror and configures _weaponsModule, and the stage callback and FixedUpdate rely on
 * all three. Each new stage spawns drones through the DroneModule and retunes firing and dash
 * timing. FixedUpdate lets the boss fire only when it is level with the player, and in the final
 * stage it waits for the healing drones to die before dropping the shield. Explode marks the boss
 * dead so no further drones spawn, then sends killing damage to every drone it spawned.
 */
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views.Bosses.Mirror;
using Assets.Scripts.System;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Storage;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Loadout = Assets.Scripts.System.Models.Weapons.Loadout;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class MirrorView : SpacecraftView
    {
        private ControlledEnemyWeaponsModuleView _weaponsModule;
        /// <summary>
        /// Healing drones from the final stage; set to null once all are gone so the shield removal
        /// in FixedUpdate runs once.
        /// </summary>
        private List<SpacecraftView> _healingDrones = new List<SpacecraftView>();
        // all the drones spawned by this boss
        private List<SpacecraftView> _allDrones = new List<SpacecraftView>();
        /// <summary>
        /// Highest stage handled so far; starts at -1 so stage 0 passes the first check in the
        /// StageChange callback.
        /// </summary>
        private int _lastStage = -1;
        private Assets.Scripts.System.Models.Bosses.Mirror _mirror;
        private DroneModule _droneModule;

        /// <summary>
        /// Largest vertical gap, in world units, at which the boss fires; horizontal distance is
        /// ignored.
        /// </summary>
        private const float DistanceFromPlayerToFire = 3;

        public MirrorAiController AiController { get; set; }
        public SpacecraftView Player { get; set; }
        [Inject]
        public SpawnController SpawnController { get; set; }
        [Inject]
        public InjectionProxy<WaveController> WaveController { get; set; }
        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }
        [Inject]
        public WeaponController WeaponController { get; set; }
        [Inject]
        public EnemyTookDamageSignal EnemyTookDamageSignal { get; set; }

        [Inject]

        public PerkController PerkController { get; set; }

        private GameObject _shield;
        private bool _isDead;
        protected override void Start()
        {
            base.Start();
            // Reusing the player's animator controller makes the boss animate like the player's
            // ship, so Player must be set before Start.
            Animator.runtimeAnimatorController = Player.GetComponent<Animator>().runtimeAnimatorController;

            gameObject.AddComponent<PolygonCollider2D>();
            AiController = gameObject.AddComponent<MirrorAiController>();
            AiController.Mirror = this;
            AiController.Init();
            // Setting InitialSpeed as well gives FixedUpdate a base that matches the player's
            // speed when it switches between full and half speed.
            Spacecraft.InitialSpeed = Spacecraft.Speed = Player.Spacecraft.Speed;
            _mirror = Spacecraft as Assets.Scripts.System.Models.Bosses.Mirror;

            // Must follow the cast above because InitWeapons reads
            // _mirror.EnemyFiringConfiguration.
            InitWeapons();

            // init Drone module
            _droneModule = GetComponent<DroneModule>();

            Binder.Bind(_mirror, "StageChange", (Assets.Scripts.System.Models.Bosses.Mirror boss) =>
            {
                // Repeated or lower stage reports are ignored, so each stage's drones spawn once.
                if (_lastStage >= boss.CurrentStage)
                {
                    return;
                }
                _lastStage = boss.CurrentStage;
                switch (boss.CurrentStage)
                {
                    case 0:
                        break;
                    case 1:
                        // Declares Drones. 
                        var angleDelta = (360 / _mirror.Data.ShieldDronesOnStage2);
                        // Shield drones are spread evenly, e.g. four drones sit at 0, 90, 180 and
                        // 270 degrees; they cannot be destroyed and move at twice the player's
                        // speed.
                        for (int i = 0; i < _mirror.Data.ShieldDronesOnStage2; i++)
                        {
                            AddDrone(SpacecraftType.ShieldDrone, false, angleDelta * i, null, null, 2); // shield drones
                        }
                        break;
                    case 2:
                        // SpawnHoming staggers the homing drones 0.7 seconds apart.
                        for (int i = 0; i < _mirror.Data.HomingDronesOnStage3; i++)
                        {
                            AddHomingDrone(i);
                        }

                        break;
                    case 3:
                        // The AI stays off while the shield stands; FixedUpdate turns it back on
                        // once every healing drone is gone.
                        AiController.PrepForStage3();
                        //Spawns Healing drones
                        AiController.enabled = false;
                        _shield = SpawnController.SpawnShield(this);
                        AddHealingDrones(_mirror.Data.HealingDronesOnFinalStage);
                        // At most two extra homing drones, capped further by half of
                        // HomingDronesOnStage3.
                        for (int i = 0; i < Math.Min (2, _mirror.Data.HomingDronesOnStage3/2); i++)
                        {
                            AddHomingDrone(i);
                        }
                        break;
                }
                // Firing settings come from arrays indexed by stage, so RadialFactor and
                // MultiFactor need an entry for every stage.
                _weaponsModule.RadialFactor = _mirror.Data.RadialFactor[boss.CurrentStage];
                _weaponsModule.ProjectilesMultiplier = _mirror.Data.MultiFactor[boss.CurrentStage];

                // Dash recovery moves linearly from DashIntervalStart at stage 0 to
                // DashIntervalEnd at the last stage; with four health stages, stage 2 uses t =
                // 2/3.
                AiController.DashRecovery = Mathf.Lerp(_mirror.Data.DashIntervalStart, _mirror.Data.DashIntervalEnd,  boss.CurrentStage / (float)(boss.HealthStages.Length - 1));

            });
            SetupLostShpacecraft();
        }

        /// <summary>
        /// Builds a homing drone model with its own speed (1 to 1.6 times the player's), one slot
        /// and a cannon, then hands it to SpawnHoming.
        /// </summary>
        private void AddHomingDrone(int idx)
        {
            var drone = new Spacecraft()
            {
                Name = "HomingDrone",
                Type = SpacecraftType.HomingDrone,
                Speed = Player.Spacecraft.Speed*RandomHelpers.Range(1f, 1.6f),
                Health = _mirror.InitialHealth.Value * _mirror.Data.DroneHealthPercentage,
                Slots = new Slots() {new Slot() {X = 0, Y = 0}},
                Loadout = new Loadout(new[] { WeaponController.GetWeapon(WeaponType.Cannon, Player.Spacecraft.Ram) })
            };
            StartCoroutine(SpawnHoming(drone, idx));
        }

        private IEnumerator SpawnHoming(Spacecraft drone, int idx)
        {
            // idx sets the delay: idx 0 spawns at once, idx 2 after 1.4 seconds. If the boss dies
            // in the meantime, AddDrone returns without spawning.
            yield return new WaitForSeconds(0.7f*idx);
            AddDrone(SpacecraftType.HomingDrone, true, 1f, drone, null, 1);
        }

        /// <summary>
        /// nrOfHealing must be positive, since integer division by zero throws. Angles are
        /// whole-degree multiples, e.g. three drones sit at 0, 120 and 240 degrees.
        /// </summary>
        private void AddHealingDrones(int nrOfHealing)
        {
            int angleDelta = (360 / nrOfHealing);
            _droneModule.HealingMultiplier = _mirror.Data.HealingDroneRays;
            for (int i = 0; i < nrOfHealing; i++)
            {
                SpacecraftView drone = AddDrone(SpacecraftType.HealingDrone, true, angleDelta * i);
                // A null return after death is added too; the check in FixedUpdate treats it as
                // destroyed.
                _healingDrones.Add(drone);
            }
        }

        /// <summary>
        /// Spawns one drone through the DroneModule, building a default model when none is given.
        /// Destroyable drones join the current wave and get a collider on the Enemies layer plus a
        /// mapper entry so they can be hit; the others go on the DronesEnemy layer. Every spawned
        /// drone is recorded in _allDrones.
        /// </summary>
        private SpacecraftView AddDrone(SpacecraftType droneType, bool canBeDestroyed, float angle = -1, Spacecraft drone = null, DroneFiringConfiguration fireConfig = null, float speedMulti = 1)
        {
            if (_isDead)
            {
                // not spawning more drones if we are dead.
                return null;
            }
            if (drone == null)
            {
                drone = new Spacecraft()
                {
                    Name = droneType.ToString(),
                    Type = droneType,
                    Speed = Player.Spacecraft.Speed*speedMulti,
                    Health = _mirror.InitialHealth.Value*_mirror.Data.DroneHealthPercentage,


                };

            }
            // InitialSpeed is taken from the final speed, so a passed-in model keeps its own speed
            // and speedMulti is not applied to it.
            drone.InitialSpeed = drone.Speed;
            if (fireConfig == null)
            {
                // Default cycle: one second firing, two idle.
                fireConfig = new DroneFiringConfiguration()
                {
                    TimeFiring = 1,
                    TimeIdle = 2,
                };
            }

            // -1 marks a random angle, taken as 360 divided by a random value.
            if (angle == -1)
            {
                angle = 360/RandomHelpers.Range(1, 10);
            }
            var drn = _droneModule.SpawnDrone(drone, fireConfig, angle);
            drn.transform.position = new Vector3(10, RandomHelpers.Range(-4, 4)); // so that they fly in on the screen
            drn.GetComponent<SpriteRenderer>().color = new Color32(255, 81, 81, 255);
            if (canBeDestroyed)
            {
                WaveController.Proxy.AttachToWave(drn.Spacecraft);
                drn.gameObject.AddComponent<CircleCollider2D>();
                drn.gameObject.layer = LayerMask.NameToLayer("Enemies");
                SpacecraftMapper.Add(drn, drn.Spacecraft);
                
            }
            else
            {
                drn.gameObject.layer = LayerMask.NameToLayer("DronesEnemy");
            }
            _allDrones.Add(drn);
            return drn;
        }

        protected override MiscSound GetHitSound()
        {
            return MiscSound.HoberMallowDamage;
        }

        private void InitWeapons()
        {
            // The loadout is rebuilt from clones of the player's weapons, and each projectile's
            // damage is halved on the clone.
            Spacecraft.Loadout = new Loadout();
            foreach (var item in Player.Spacecraft.Loadout)
            {
                var weapon = Cloner.Clone(item);
                if (weapon.Projectile != null)
                {
                    weapon.Projectile.Damage /= 2;

                    if (weapon.Projectile.Name.StartsWith("Missile"))
                    {
                        weapon.Projectile.Name += "E";
                    }
                }
                Spacecraft.Loadout.Add(weapon);
            }
            // The weapons module shares the boss's model, loadout and slots; AI firing starts
            // enabled and FixedUpdate toggles it.
            _weaponsModule = GetComponent<ControlledEnemyWeaponsModuleView>();
            _weaponsModule.Spacecraft = Spacecraft;
            _weaponsModule.Loadout = Spacecraft.Loadout;
            _weaponsModule.Slots = Spacecraft.Slots;
            _weaponsModule.AiManager.IsEnabled = true;
            _weaponsModule.Configuration = _mirror.EnemyFiringConfiguration;
            _weaponsModule.AudioService = AudioService;
        }




        private void FixedUpdate()
        {
            if (!Player)
            {
                return;
            }
            // Only y positions are compared, e.g. boss at y 1 and player at y -1.5 gives 2.5,
            // under the limit of 3, so the boss fires.
            float distance = Vector2.Distance(new Vector2(0, transform.position.y), new Vector2(0, Player.transform.position.y));
            _weaponsModule.AiManager.IsEnabled = distance < DistanceFromPlayerToFire;
            if (_weaponsModule.AiManager.IsEnabled)
            {
                // The boss moves at half its initial speed while firing.
                _mirror.Speed = _mirror.InitialSpeed.Value * 0.5f;
            }
            else
            {
                _mirror.Speed = _mirror.InitialSpeed.Value;
            }

            if (_lastStage == 3 && _healingDrones!=null)
            {
                // Destroyed Unity objects compare as false, so this holds once every healing drone
                // is gone; nulling the list makes the shield drop happen only once.
                if (_healingDrones.All((SpacecraftView d) => !d))
                {
                    _healingDrones = null;
                    Destroy(_shield);
                    AiController.enabled = true;
                }
            }
        }
        public void DoStart()
        {
        }

        public override void Explode()
        {
            // Set first so pending SpawnHoming coroutines and later stage callbacks add no new
            // drones.
            _isDead = true;
            base.Explode();
            for (int index = 0; index < _allDrones.Count; index++)
            {
                var drone = _allDrones[index];
                if (drone)
                {
                    // Each living drone is sent damage equal to its remaining health, with the
                    // boss as the source.
                    EnemyTookDamageSignal.Dispatch(new DamageInfo()
                    {
                        Damage = drone.Spacecraft.Health,
                        Target = drone.Spacecraft,
                        Source = Spacecraft
                    });
                }
            }
            AudioService.PlayExplosion(ExplosionType.Medium);
            Destroy(AiController);
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Outside endless mode the boss releases one CameraFlipPerk activation; First throws
            // if no such perk is registered.
            if (!_mirror.Data.IsEndless)
            {
                PerkController.Perks.First(p => p is CameraFlipPerk).ActiveCount--;
            }

            // Destroying the parent also removes the container the boss sits under, so the view
            // needs a parent.
            Destroy(gameObject.transform.parent.gameObject);
        }
    }
}
