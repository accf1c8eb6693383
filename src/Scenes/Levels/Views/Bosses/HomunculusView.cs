/*
 * Runs the Homunculus boss fight as a chain of stage coroutines and spawns its parts as separate
 * spacecraft through SpawnController and WaveController. Start launches Stage1. Each frame Update
 * lets the Homunculus model recompute its stage; whenever the local counter _currStage lags behind
 * Boss.CurrentStage, Update advances the counter by one and starts the matching coroutine, so
 * skipped stages still run in order over later frames. Stage3 passes the central eye object to
 * Update through _centerEyeGo, and Stage4 publishes the belly arm controller that head spawning
 * waits on. When boss health reaches zero, Update forces a last hit on the remaining parts and the
 * boss, clears all parts, and removes the object six seconds later.
 */
namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Assets.Scripts.Scenes.Levels.Models.Signals;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Bosses;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.Unity.Helpers;
    using UnityEngine;

    public class HomunculusView : SpacecraftView
    {
        /// <summary>
        /// The belly, its eye, its arms and every head spawn here, so the heads line up with the
        /// belly they are parented to.
        /// </summary>
        private readonly Vector3 bellySpawnPosition = new Vector3(6, 0);
        /// <summary>
        /// Holds the belly and belly-eye models from Stage4; when the boss dies, each is set to 1
        /// health and hit for 1 damage.
        /// </summary>
        private List<Spacecraft> _lastStageSpacecrafts = new List<Spacecraft>();
        /// <summary>
        /// Starts at 0; Update raises it by one step per frame toward Boss.CurrentStage.
        /// </summary>
        private int _currStage;
        /// <summary>
        /// Set at the end of Stage4; head spawning polls until it exists and then lowers its arm
        /// count.
        /// </summary>
        private HomunculusArmViewController _bellyArmController;
        private GameObject _centerEyeGo;
        /// <summary>
        /// Set once on death; it stops Update and any pending Stage4 steps.
        /// </summary>
        private bool _ended;
        /// <summary>
        /// True only after the Stage3 center eye has spawned, so Update treats a missing eye as
        /// killed only once it has existed.
        /// </summary>
        private bool _onCenterEye;

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        [Inject]
        public SpawnController SpawnController { get; set; }

        [Inject]
        public WaveController WaveController { get; set; }

        /// <summary>
        /// Not injected; Stage1 reads it and stops once it is missing or destroyed.
        /// </summary>
        public SpacecraftView PlayerSpacecraft { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        private Homunculus Boss => (Spacecraft as Homunculus);

        protected override void Start()
        {
            base.Start();
            Spacecraft.Type = SpacecraftType.Boss;
            StartCoroutine(Stage1());
        }

        /// <summary>
        /// Stage 0 pattern. Each cycle spawns a small eye (alive 2, health 20) on the player, then
        /// 0.1 s later a second one within radius 2 of the player, about 0.6 s per cycle. It keeps
        /// running alongside Stage2 and stops once the boss reaches stage 2 or the player object is
        /// gone.
        /// </summary>
        private IEnumerator Stage1()
        {
            while (true)
            {
                if (Boss.CurrentStage >= 2) break;

                yield return new WaitForSeconds(0.5f);

                // Checked after each wait because the player may be destroyed during it.
                if (!PlayerSpacecraft) break;

                SpawnPart(CreatePartInstance(HomunculusPartType.SmallEye, 2f, 20f), PlayerSpacecraft.transform.position);

                yield return new WaitForSeconds(0.1f);

                if (!PlayerSpacecraft) break;

                SpawnPart(CreatePartInstance(HomunculusPartType.SmallEye, 2f, 20f), VectorHelpers.GetRandomPointInsideCircle(PlayerSpacecraft.transform.position, 2f));
            }
        }

        /// <summary>
        /// Gives a spawned part its own arm controller: up to hands arms at a fixed 90 degree angle
        /// from the part's current position, each living between 1 and aliveTime.
        /// </summary>
        private void AddHandController(GameObject go, int hands, int aliveTime)
        {
            var controller = go.AddComponent<HomunculusArmViewController>();

            controller.AngleInterval = new Interval(90, 90);
            controller.WiggleTimeInterval = new Interval(0f, 1f);
            controller.LifetileInterval = new Interval(1f, aliveTime);
            controller.SpeedInterval = new Interval(8, 15);

            controller.MaxArms = hands;
            controller.SpawnAttackArms = false;
            controller.SpawnPosition = go.transform.position;
            controller.SpawnRadius = 0f;

            controller.Spawn();
        }

        /// <summary>
        /// Started when _currStage becomes 1. Every 2 seconds it spawns a random eye type (alive 5,
        /// health 100) at a random screen point, with 4 short-lived arms in lost mode, and it ends
        /// once the boss reaches stage 2.
        /// </summary>
        private IEnumerator Stage2()
        {
            while (true)
            {
                if (Boss.CurrentStage >= 2) break;

                yield return new WaitForSeconds(2);

                var part = SpawnPart(CreatePartInstance(GetRandomEye(), 5, 100), ScreenHelpers.GetRandomPointOnScren());

                if (Spacecraft.IsLostSpacecraft)
                {
                    AddHandController(part, 4, 5);
                }
            }
        }

        /// <summary>
        /// Started at stage 2. Spawns one big eye at the origin whose health is the boss's total
        /// life for stage 2, then a second later, if the eye still exists, gives it up to 12 arms
        /// in any direction, faster in lost mode.
        /// </summary>
        private IEnumerator Stage3()
        {
            yield return new WaitForSeconds(1);

            var eye = CreatePartInstance(HomunculusPartType.BigEye, 0, Boss.GetTotalLifeForStage(2));

            eye.Name = "BigEye Stage 3";

            var bigEye = SpawnPart(eye, Vector3.zero, Quaternion.identity);

            var controller = bigEye.AddComponent<HomunculusArmViewController>();

            yield return new WaitForSeconds(1);

            // A destroyed Unity object compares false, so a big eye killed within the first second
            // ends the coroutine before _centerEyeGo is set.
            if (!bigEye) yield break;

            controller.AngleInterval = new Interval(0, 360);
            controller.WiggleTimeInterval = new Interval(2, 6);
            controller.LifetileInterval = new Interval(7, 10);
            if (Spacecraft.IsLostSpacecraft)
            {
                controller.SpeedInterval = new Interval(10, 15);
            }
            else
            {
                controller.SpeedInterval = new Interval(6, 10);
            }

            controller.MaxArms = 12;
            controller.SpawnAttackArms = false;
            controller.SpawnPosition = new Vector2();
            controller.SpawnRadius = 0f;

            controller.Spawn();

            // From here on Update watches this object; once it is destroyed while the boss is at
            // stage 2, the stage is pushed to 3.
            _centerEyeGo = bigEye;
            _onCenterEye = true;
        }

        /// <summary>
        /// Started at stage 3. Explodes the center eye if it is still alive, then builds the belly
        /// at bellySpawnPosition with the boss's remaining health. A second later it adds the belly
        /// eye, whose float.MaxValue health leaves the death handling in Update to end it, and 12
        /// arms spawning within radius 2.
        /// </summary>
        private IEnumerator Stage4()
        {
            if (_centerEyeGo != null)
            {
                var view = _centerEyeGo.GetComponent<HomunculusPartView>();

                if (!view.Exploding)
                {
                    view.Explode();
                }
            }

            yield return new WaitForSeconds(2);

            // _ended is checked again after each wait, so no belly parts spawn once the boss has
            // died.
            if (_ended) yield break;

            var part = CreatePartInstance(HomunculusPartType.Belly, 0, Boss.Health);
            var belly = SpawnPart(part, bellySpawnPosition, Quaternion.identity);

            yield return new WaitForSeconds(1);

            if (_ended) yield break;

            var eyePart = CreatePartInstance(HomunculusPartType.BellyEye, 0, float.MaxValue);
            SpawnPart(eyePart, bellySpawnPosition, Quaternion.identity, belly);
            var controller = belly.AddComponent<HomunculusArmViewController>();

            controller.AngleInterval = new Interval(90, 90);
            controller.WiggleTimeInterval = new Interval(6, 7);
            controller.LifetileInterval = new Interval(11, 15);

            if (Spacecraft.IsLostSpacecraft)
            {
                controller.SpeedInterval = new Interval(10, 15);
            }
            else
            {
                controller.SpeedInterval = new Interval(6, 10);
            }

            controller.MaxArms = 12;
            controller.SpawnAttackArms = false;
            controller.SpawnPosition = bellySpawnPosition;
            controller.SpawnRadius = 2;

            controller.Spawn();

            _bellyArmController = controller;
            _lastStageSpacecrafts.Add(part);
            _lastStageSpacecrafts.Add(eyePart);
        }

        /// <summary>
        /// Waits for the belly arm controller from Stage4, then spawns the head parented to it,
        /// moving along a horizontal-to-static path from spawnPos to spawnPos plus the head's
        /// configured point. Each head lowers the belly's MaxArms by 3, so starting from 12 arms
        /// the fourth head brings it to 0.
        /// </summary>
        private IEnumerator SpawnHead(HomunculusPart head, Vector3 spawnPos)
        {
            head.Type = SpacecraftType.BossPart;
            head.IsLostSpacecraft = Spacecraft.IsLostSpacecraft;

            while (!_bellyArmController)
            {
                yield return new WaitForSeconds(0.5f);
            }

            head.EnemyConfiguration.Path = new Assets.Scripts.System.Pathing.LinearHorizontalToStaticPath(spawnPos, spawnPos + head.EnemyConfiguration.Point);

            SpawnPart(head, spawnPos, head.EnemyConfiguration.Quaternion, _bellyArmController.gameObject);

            _bellyArmController.MaxArms -= 3;
        }

        /// <summary>
        /// Rejection sampling: draws random part types until one is not the belly, belly eye or
        /// head.
        /// </summary>
        private HomunculusPartType GetRandomEye()
        {
            while (true)
            {
                var eye = EnumHelpers.GetRandomEnumValue<HomunculusPartType>();

                if (eye == HomunculusPartType.BellyEye || eye == HomunculusPartType.Belly || eye == HomunculusPartType.Head) continue;

                return eye;
            }
        }

        /// <summary>
        /// Fills in defaults: the parent is this boss object, the position is a random on-screen
        /// point, and the rotation is a random Z angle from 0 to 360. The part is attached to the
        /// current wave before SpawnController creates its object.
        /// </summary>
        private GameObject SpawnPart(HomunculusPart spacecraft, Vector3? position = null, Quaternion? angle = null, GameObject parent = null)
        {
            parent = parent ?? gameObject;

            var pos = position == null ? ScreenHelpers.GetRandomPointOnScren() : position.Value;

            angle = (angle == null ? Quaternion.Euler(0, 0, RandomHelpers.Range(0, 360)) : angle).Value;

            WaveController.AttachToWave(spacecraft);

            return SpawnController.SpawnHomunculusPart(Boss, spacecraft, parent, pos, angle.Value);
        }

        /// <summary>
        /// Builds a boss-part model tied to this boss with contact damage, the given lifetime and
        /// health, and the boss's lost-mode flag copied over.
        /// </summary>
        private HomunculusPart CreatePartInstance(HomunculusPartType type, float aliveTime = 0, float health = 1)
        {
            var part = new HomunculusPart(Boss)
            {
                PartType = type,
                EnemyConfiguration = new EnemyConfiguration
                {
                    DamageOnContact = new DamageOnContactBehaviour()
                },
                AliveTime = aliveTime,
                IsLostSpacecraft = Spacecraft.IsLostSpacecraft,
                Type = SpacecraftType.BossPart
            };

            SpacecraftHelpers.SetHealth(part, health);

            return part;
        }

        /// <summary>
        /// Empty overrides, so the boss view itself shows no hit blink and no explosion.
        /// </summary>
        public override void StartHitBlinking(float damage)
        {

        }

        public override void Explode()
        {

        }

        private void Update()
        {
            if (_ended) return;

            Boss.UpdateStage();

            // Health has reached zero. The belly and belly eye are set to 1 health and hit for 1
            // through the damage signal, the boss gets a final hit, and then every HomunculusPart
            // in the wave is destroyed.
            if (Boss.Health <= 0)
            {
                foreach (var spacecraft in _lastStageSpacecrafts)
                {
                    SpacecraftHelpers.SetHealth(spacecraft, 1);
                    SpacecraftTookDamageSignal.Dispatch(new DamageInfo
                    {
                        Target = spacecraft,
                        Damage = 1
                    });
                }

                SpacecraftTookDamageSignal.Dispatch(new DamageInfo
                {
                    Target = Boss,
                    Damage = 1f
                });

                WaveController.DestroySpacecrafts(s => s is HomunculusPart, true);

                _ended = true;

                StartCoroutine(DestroyObj());

                return;
            }

            // Stage 2 ends when the center eye object is gone rather than by health; raising the
            // model's stage lets the block below start Stage4.
            if (_onCenterEye && _centerEyeGo == null && Boss.CurrentStage == 2)
            {
                Boss.CurrentStage += 1;
            }

            // Moves one stage per frame: a jump from 0 to 2 starts Stage2 in this frame and Stage3
            // in the next.
            if (_currStage != Boss.CurrentStage)
            {
                _currStage++;

                Debug.Log(_currStage);

                switch (_currStage)
                {
                    case 1: StartCoroutine(Stage2()); break;
                    case 2: StartCoroutine(Stage3()); break;
                    case 3: StartCoroutine(Stage4()); break;
                    // Each stage past 3 spawns one head: _currStage 4 uses Heads[0], 5 uses
                    // Heads[1], and so on.
                    default: SpawnHead(_currStage - 4); break;
                }
            }

        }

        /// <summary>
        /// Removes the boss object six seconds after death, unless it has already been destroyed.
        /// </summary>
        private IEnumerator DestroyObj()
        {
            yield return new WaitForSeconds(6);

            if (gameObject)
            {
                Destroy(gameObject);
            }
        }

        private void SpawnHead(int i)
        {
            StartCoroutine(SpawnHead(Boss.Heads[i], bellySpawnPosition));
        }
    }
}
