/*
 * Spawns clones of model spacecraft from a carrier ship. Initialize must run first, because it
 * supplies the carrier configuration and the carrier spacecraft used throughout. Spawn starts a
 * coroutine that optionally plays an open animation, clones each model Multiplier times, and
 * configures loadout, rotation and path. It then attaches each clone to the current wave, pushes
 * it out with an impulse, optionally waits between spawns, and finally triggers the close
 * animation. Subclasses decide when Spawn is called.
 */
using System.Collections;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
namespace Assets.Scripts.System.Modules.Spawn
{
    public abstract class CarrierModuleBase : SpawningModuleBase<Spacecraft>
    {
        private Rigidbody2D _ribidbody;
        private const float DistanceFromParent = 0.25f;
        private const string OpenAnimationTrigger = "Open";
        private const string CloseAnimationTrigger = "Close";

        [Inject]
        public WaveController WaveController { get; set; }

        [Inject]
        public PathFactory PathFactory { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        protected CarrierBehaviour Configuration { get; set; }

        protected Spacecraft Spacecraft { get; set; }

        protected override void Start()
        {
            base.Start();
            _ribidbody = this.GetComponent<Rigidbody2D>();
        }

        public override void Spawn()
        {
            // An empty model list starts no coroutine, so neither animation trigger fires.
            if (ModelList.Count <= 0)
            {
                return;
            }
            StartCoroutine(DoSpawn());
        }
        IEnumerator DoSpawn()
        {
            if (Configuration.AnimationDuration != null)
            {
                GetComponent<Animator>().SetTrigger(OpenAnimationTrigger);
                yield return new WaitForSeconds(Configuration.AnimationDuration.Value);
            }
            // Each model is repeated Multiplier times in a row. For example, 2 models with a
            // Multiplier of 3 give i from 0 to 5 and indices floor(i/3) of 0,0,0,1,1,1.
            for (int i = 0; i < ModelList.Count * Multiplier; i++)
            {
                // Checked before every spawn, including after waits. A destroyed carrier stops
                // spawning unless AlsoOnExplode is set, and the yield break also skips the close
                // trigger.
                if (Spacecraft.Health <= 0 &&
                    Configuration.AlsoOnExplode == false)
                {
                    yield break;
                }
                // Each spawn is a clone, so the model entries in ModelList are not changed by the
                // configuration steps below.
                var spacecraft = Cloner.Clone(ModelList[Mathf.FloorToInt(i * 1.0f / Multiplier)]);
                if (Configuration.Formation != null)
                {
                    Configuration
                        .Formation
                        .Balance(Configuration.GenOptions, spacecraft, Configuration.FormationAutoConfigOptions);
                }
                else
                {
                    // Without a formation, the clone takes the carrier's firing configuration and
                    // receives an automatic loadout instead.
                    spacecraft.EnemyFiringConfiguration = Spacecraft.EnemyFiringConfiguration;
                    WeaponController.ApplyAutoLoadout(spacecraft);
                }

                if (Configuration.RotationOfSpawn != null)
                {
                    spacecraft.EnemyConfiguration.RotationDegrees = Configuration.RotationOfSpawn.Value;
                }

                LevelGenHelpers.SetPathOnSpacecraft(WaveController.WaveConfiguration.LevelGenerationOptions,
                    PathFactory, spacecraft, transform.position);

                var view = WaveController.AttachToCurrentWaveAndSpawn(spacecraft);
                // If no view comes back, the clone gets no impulse and there is no interval wait,
                // so the next spawn follows immediately.
                if (view)
                {
                    var go = view.gameObject;
                    AddForce(go.GetComponent<Rigidbody2D>());
                    if (Configuration.SpawnIntervalBetweenSpacecrafts != null)
                    {
                        yield return new WaitForSeconds(Configuration.SpawnIntervalBetweenSpacecrafts.Value);
                    }
                }
            }
            GetComponent<Animator>().SetTrigger(CloseAnimationTrigger);
            
        }
        
        /// <summary>
        /// An explicit spawn direction is added to the carrier's velocity and applied as an
        /// impulse. Otherwise a dead carrier flings the clone randomly within a ±10 square, and a
        /// living carrier applies no force.
        /// </summary>
        private void AddForce(Rigidbody2D rb)
        {
            if (Configuration.DirectionOfSpawn != null)
            {
                rb.AddForce(Configuration.DirectionOfSpawn.Value + _ribidbody.velocity, ForceMode2D.Impulse);
            }
            else if(Spacecraft.Health <= 0)
            {
                float range = 10;
                var x = RandomHelpers.Range(-range, range);
                var y = RandomHelpers.Range(-range, range);
                rb.AddForce(new Vector2(x,y), ForceMode2D.Impulse);
            }
        }

        /// <summary>
        /// Configuration comes from the carrier spacecraft's enemy configuration and must be set
        /// before Spawn runs.
        /// </summary>
        public virtual void Initialize(Spacecraft spacecraft)
        {
            Configuration = spacecraft.EnemyConfiguration.Carrier;
            Spacecraft = spacecraft;
        }
    }
}
