/*
 * Draws a noisy particle beam from this object to a target spacecraft and heals the target while
 * it is in reach. Initialize must run first: it binds the target, which must carry a
 * SpacecraftView, and emits a fixed particle set. Each FixedUpdate then checks the level state,
 * and CalculateTarget works out how far the beam reaches, healing and spawning an icon at each
 * tick. CalculateParticles lays the particles along the beam, and when the beam has no length it
 * returns null so that nothing is drawn.
 */
using System;
using Assets.External.Misc;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Scenes.Levels.Views.FX
{
    public class HealingRayView : ViewBase
    {
        private Spacecraft _targetSpacecraft;

        private const int Zigs = 100;
        private const float Speed = 1f;
        private const float Scale = 1f;
        private float _time;

        private Perlin _noise;
        private float _oneOverZigs;
        private Vector3 _target;

        private Particle[] _particles;

        private Transform _desiredTarget;
        private ParticleEmitter _particleEmitter;

        /// <summary>
        /// Full reach ends at Start (3 units); between 3 and 3.5 units the beam only reaches part
        /// of the way.
        /// </summary>
        private readonly Interval _rayReach = new Interval {Start = 3f, End = 3.5f};

        [Inject]
        public GameObjectController GameObjectController { get; set; }
        
        [Inject]
        public LevelStateController LevelStateController { get; set; }

        /// <summary>
        /// Overwritten by CheckLevelState on every FixedUpdate, so setting it from outside lasts
        /// only until the next step.
        /// </summary>
        public bool IsHealing = true;

        private const float HealthPerTick = 0.05f;
        private const float TickInterval = 0.1f;

        protected override void Awake()
        {
            base.Awake();
            _particleEmitter = GetComponent<ParticleEmitter>();
        }

        public void Initialize(Transform parent)
        {
            _desiredTarget = parent;
            _targetSpacecraft = _desiredTarget.GetComponent<SpacecraftView>().Spacecraft;

            // Used in CalculateParticles to spread the Zigs particles evenly along the beam.
            _oneOverZigs = 1f / Zigs;

            // Automatic emission is turned off; the particles are emitted once here and then
            // repositioned each step.
            _particleEmitter.emit = false;
            _particleEmitter.Emit(Zigs);
            _particles = _particleEmitter.particles;
        }

        void FixedUpdate()
        {
            CheckLevelState();

            if (!IsHealing)
            {

                _particleEmitter.particles = null;
                return;
            }

            var offset = _desiredTarget.position - transform.position;
            _target = CalculateTarget(offset);

            _particleEmitter.particles = CalculateParticles();
            // _time counts only while healing, and is reset to 0 at each heal.
            _time += Time.fixedDeltaTime;
        }

        private Vector3 CalculateTarget(Vector3 offset)
        {
            if (offset.magnitude <= _rayReach.Start)
            {
                // In full reach, and only while health is below MaxHealth, the beam touches the
                // target. Once more than 0.1 s has built up, the target gains 0.05 health and one
                // icon appears.
                if (_targetSpacecraft.MaxHealth != null &&
                    _targetSpacecraft.Health < (float) _targetSpacecraft.MaxHealth)
                {
                    if (_time > TickInterval)
                    {
                        _targetSpacecraft.Health += HealthPerTick;
                        SpawnIcon<HealingIconView>();
                        _time = 0;
                    }

                    return _desiredTarget.position;
                }
            }

            if (offset.magnitude > _rayReach.Start && offset.magnitude < _rayReach.End)
            {
                if (_targetSpacecraft.InitialHealth != null &&
                    _targetSpacecraft.Health < (float)_targetSpacecraft.InitialHealth)
                {
                    // Partial reach shortens as the distance grows: at a distance of 3.2 the beam
                    // goes offset*0.3, that is 0.96 units toward the target, and at 3.5 its length
                    // is zero. This case only applies below InitialHealth.
                    return transform.position + offset*(_rayReach.End - offset.magnitude);
                }
            }

            // Out of reach, or with nothing to heal: the beam target is this object's own
            // position.
            return transform.position;
        }

        private Particle[] CalculateParticles()
        {
            if (_noise == null)
            {
                _noise = new Perlin();
            }

            // A beam shorter than 0.05 units, as when CalculateTarget returned this object's own
            // position, clears all particles.
            if ((transform.position - _target).magnitude < HealthPerTick)
            {
                return null;
            }

            float timeX = Time.time * Speed * 0.1365143f;
            float timeY = Time.time * Speed * 1.21688f;
            for (int i = 0; i < _particles.Length; i++)
            {
                
                // Particle i lies at fraction i/Zigs along the beam. Its noise offset is scaled by
                // (1 - t) and then by t, so the wobble is zero at both ends and largest (0.25) at
                // the middle.
                Vector3 position = Vector3.Lerp(transform.position, _target, _oneOverZigs * i);
                Vector3 offset = new Vector3(
                    _noise.Noise(timeX + position.x, timeX + position.y, timeX + position.z) * (1f - ((float)i / _particles.Length)),
                    _noise.Noise(timeY + position.x, timeY + position.y, timeY + position.z) * (1f - ((float)i / _particles.Length))
                    );
                position += (offset * Scale * (i * _oneOverZigs));
                _particles[i].position = position;
                _particles[i].color = Color.white;
                _particles[i].energy = 1;
            }

            return _particles;
        }

        private void SpawnIcon<T>() where T : ViewBase
        {
            for (var i = 0; i < 1; i++)
            {
                // Places the icon within 0.3 units of the target.
                var randomIconPos = Random.insideUnitCircle * 0.3f;

                var instance = GameObjectController.Instantiate<T>(
                    new GameObjectCreatorParams
                        {
                            Param = new FxIconConfigOptions(),
                            Name = typeof (T).Name,
                            Position = _desiredTarget.position + (Vector3)randomIconPos,
                            Rotation = Quaternion.identity,
                            Tag = transform.tag,
                            Layer = LayerMask.LayerToName(transform.gameObject.layer)
                        });

                // Icons spawned by an enemy's ray are tinted red.
                if (gameObject.tag == "Enemy")
                {
                    instance.GetComponent<SpriteRenderer>().color = new Color32(255, 24, 24, 255);
                }
            }
        }

        private void CheckLevelState()
        {
            // Healing pauses in the End, Pause and Cleanup states and resumes in any other state.
            if (LevelStateController.CurrentState == LevelState.End ||
            LevelStateController.CurrentState == LevelState.Pause ||
            LevelStateController.CurrentState == LevelState.Cleanup)
            {
                IsHealing = false;
            }
            else
            {
                IsHealing = true;
            }
        }
    }
}
