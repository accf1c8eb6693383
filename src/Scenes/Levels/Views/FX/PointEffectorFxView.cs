/*
 * Sets up a particle effect that shows a point effector either pulling in or pushing out, with the
 * particle lifetime set so the particles cross exactly the distance between an inner radius and
 * the given radius.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.FX
{
    [RequireComponent(typeof(ParticleSystem))]
    public class PointEffectorFxView : ViewBase
    {
        private ParticleSystem _particleSystem;
        private ParticleSystem.ShapeModule _shapeModule;

        private const float InteralRadius = .8f;
        private const float RepellingStartSpeed = 4f;
        private const float AttractingStartSpeed = -4f;

        protected override void Awake()
        {
            base.Awake();
            _particleSystem = GetComponent<ParticleSystem>();
            _shapeModule = _particleSystem.shape;
        }

        public void InitialzeAsAttracting(float radius)
        {
            _shapeModule.radius = radius;
            _particleSystem.startSpeed = AttractingStartSpeed;
            // Particles start on the outer radius moving inward at 4 units/s and die at the inner
            // radius: a radius of 4.8 gives a lifetime of 1 s.
            _particleSystem.startLifetime = (radius-InteralRadius)/Mathf.Abs(AttractingStartSpeed);
        }

        public void InitialzeAsRepelling(float radius)
        {
            // Particles start on the inner radius and move outward, dying at the given radius. A
            // radius of 0.8 or less gives a lifetime of zero or less.
            _shapeModule.radius = InteralRadius;
            _particleSystem.startSpeed = RepellingStartSpeed;
            _particleSystem.startLifetime = (radius-InteralRadius)/Mathf.Abs(_particleSystem.startSpeed);
        }
    }
}
