/*
 * Each physics step, turns toward Target, clamped to a z-angle window. If this object has a
 * RadarView with a target, the radar's target replaces Target. Unless SetRotationOnChildrenOnly is
 * set, the object itself turns gradually at AngularSpeed. Every object in ChildrenToBeRotated
 * snaps straight to the clamped rotation.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class LookAtBehaviour : AutonomousRotationBehaviour
    {
        public Transform Target;
        public GameObject[] ChildrenToBeRotated;
        public int MinRotation = -360;
        public int MaxRotation = 360;

        public bool SetRotationOnChildrenOnly;
        private RadarView _radar;

        protected override void Start()
        {
            base.Start();
            _radar = GetComponent<RadarView>();
        }

        private void FixedUpdate()
        {
            // The radar can only replace a Target that is already set; with no Target, nothing
            // rotates.
            if (Target == null)
                return;
            if (_radar != null && _radar.Target != null)
                Target = _radar.Target.transform;

            // Checked again because the radar may have just replaced Target.
            if (!Target)
                return;
          
            var toRotation = transform.GetTargetRotation(Target.transform.position);
          
            
            // eulerAngles.z is read from the wanted rotation, mapped to the range -180 to 180.
            var targetAngle = Mathf.DeltaAngle(0f, toRotation.eulerAngles.z);
            // Example: a wanted z of 300 degrees maps to -60, and with MinRotation -45 becomes
            // Euler(0,0,-45). Clamping keeps only a z rotation.
            if (targetAngle > MaxRotation)
                toRotation = Quaternion.Euler(0, 0, MaxRotation);
            else if(targetAngle <MinRotation)
                toRotation = Quaternion.Euler(0, 0, MinRotation);
            // Example: with AngularSpeed 270 and fixedDeltaTime 0.02, each step turns at most 5.4
            // degrees. With IsEnabled false, AngularSpeed is 0, so the object holds still.
            if (!SetRotationOnChildrenOnly)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, toRotation, AngularSpeed * Time.fixedDeltaTime);
            RotateChildren(toRotation);
        }

        private void RotateChildren(Quaternion rotation)
        {
            if (ChildrenToBeRotated == null || ChildrenToBeRotated.Length == 0)
                return;
            foreach (var child in ChildrenToBeRotated)
                child.transform.rotation = rotation;
        }
    }
}
