/*
 * Spawns and keeps up a fan of Homunculus arms around a boss part. Spawn lays out MaxArms arms
 * across the angle range. After that, Update replaces each arm that is gone or being destroyed
 * with a new one at the next angle in a rotating sequence, and when the parent part starts
 * exploding it destroys every arm once and stops. Each arm gets a random start point, wiggle time,
 * lifetime and tracking speed from the configured intervals, and reaches AudioService and
 * HoldingPlayer through this controller.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HomunculusArmViewController : ViewBase
    {
        private List<HomunculusArmView> _currentArms = new List<HomunculusArmView>();
        /// <summary>
        /// Angle for the next replacement arm; it steps through the range and wraps back to the
        /// start.
        /// </summary>
        private float _nextSpawnAngle;

        public HomunculusPartView _parentPart;

        private bool _isParentDead;

        [Inject]
        public SpawnController SpawnController { set; get; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public Interval AngleInterval { set; get; }

        public Interval WiggleTimeInterval { set; get; }

        public Interval LifetileInterval { set; get; }

        public Interval SpeedInterval { set; get; }

        public bool SpawnAttackArms { set; get; }

        public int MaxArms { set; get; }

        public Vector2 SpawnPosition { set; get; }

        public float SpawnRadius { set; get; }

        public HomunculusArmView HoldingPlayer { set; get; }

       
        protected override void Start()
        {
            base.Start();
            _parentPart = GetComponent<HomunculusPartView>();  
         
        }

        public void Spawn()
        {

            // With Start 0, End 180 and six arms, the arms sit at 0, 30, 60, 90, 120 and 150
            // degrees.
            var arcAngleBetweenArms = AngleInterval.End / MaxArms;

            var currentAngle = AngleInterval.Start;

            for (var i = 0.0f; i < MaxArms; i++)
            {
           
                SpawnArm(currentAngle);

                currentAngle += arcAngleBetweenArms;
            }

            _nextSpawnAngle = AngleInterval.Start;
        }

        private void SpawnArm(float angle)
        {

            // Random point inside a circle of SpawnRadius around SpawnPosition.
            var position = VectorHelpers.GetRandomPointInsideCircle(SpawnPosition, SpawnRadius);

            SpawnArm(position, angle, RandomHelpers.GetRandomFloat(WiggleTimeInterval), RandomHelpers.GetRandomFloat(LifetileInterval));
        }

        private void SpawnArm(Vector3 position, float rotation, float wiggleTime, float lifetime)
        {

            var spawnedArm = SpawnController.SpawnHomunculusArm(gameObject, false, position, rotation, wiggleTime, lifetime);
            spawnedArm.TrackingSpeed = RandomHelpers.GetRandomFloat(SpeedInterval);
            _currentArms.Add(spawnedArm);

        }

        private void Update()
        {
            if (_isParentDead)
            {
                return;
            }

            if (_parentPart.Exploding)
            {
                _isParentDead = true;
                // Runs only once, because the dead flag makes every later Update return at the
                // top.
                foreach (var homunculusArmView in _currentArms)
                {
                    homunculusArmView.DestroyArm();
                }

                return;
            }

            // An arm counts as gone when Unity reports its object destroyed or when it has begun
            // destroying itself; each one removed gets one replacement below.
            var armsToDelete = _currentArms.Where(homunculusArmView => !homunculusArmView || homunculusArmView.IsBeingDestroying).ToList();
            var count = armsToDelete.Count;

            foreach (var armToDelete in armsToDelete)
            {
                _currentArms.Remove(armToDelete);
            }

            for (var i = 0; i < count; i++)
            {
                SpawnArm(_nextSpawnAngle);
                UpdateNextAngle();
            }
        }

        private void UpdateNextAngle()
        {
            // Example: Start 30, End 150 and four arms step by 30 degrees through 30, 60, 90 and
            // 120; 150 reaches End and wraps back to 30.
            _nextSpawnAngle += AngleInterval.Difference / MaxArms;
            if (_nextSpawnAngle >= AngleInterval.End)
            {
                _nextSpawnAngle = AngleInterval.Start;
            }
        }
    }
}
