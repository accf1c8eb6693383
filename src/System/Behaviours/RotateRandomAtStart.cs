/*
 * Gives the object a random Z rotation between MinAngle and MaxAngle once, when Start runs.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class RotateRandomAtStart : ViewBase
    {
        public float MinAngle;

        public float MaxAngle = 360f;

        protected override void Start()
        {
            base.Start();

            transform.rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(MinAngle, MaxAngle));
        }
    }
}
