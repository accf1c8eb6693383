/*
 * Each physics step pushes the object toward Target's position through the base module's
 * ApplyForce, and does nothing while Target is null.
 */
using Assets.Scripts.System.Behaviours.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class FollowTargetNavigationModule : AiNavigationModule
    {
        public Transform Target;

        private void FixedUpdate()
        {
            if (Target == null) return;
            ApplyForce(Target.position);
        }
    }
}
