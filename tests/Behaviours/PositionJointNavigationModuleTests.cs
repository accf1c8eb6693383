/*
 * Checks in the headless engine that a PositionJointNavigationModule tied to a leader rotated 90
 * degrees ends up two units behind it and stops turning once it is inside its angle range.
 */
using Assets.Scripts.System.Modules.Navigation;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Behaviours
{
    public class PositionJointNavigationModuleTests
    {
        [Fact]
        public void FollowerStaysBehindAndTurnsOnlyUntilWithinTheAngleRange()
        {
            // Reset starts from a fresh engine world, because the world is shared by every test in
            // the process.
            Player.Reset();
            GameObject leader = null;
            // These are captured by the scene callback, so the assertions can reach the objects it
            // creates.
            PositionJointNavigationModule joint = null;
            Player.RegisterScene("Joint", () =>
            {
                leader = new GameObject("leader");
                leader.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
                joint = new GameObject("follower").AddComponent<PositionJointNavigationModule>();
                joint.AttachedObject = leader;
                joint.RelativePosition = new Vector2(0f, 2f);
                joint.MinAngle = -10f;
                joint.MaxAngle = 10f;
            });
            Player.LoadScene("Joint");

            // 120 frames give the easing time to settle. The 80 to 81.5 bound below accepts the
            // last step that crosses into the 10 degree range around 90.
            Player.RunFrames(120);

            // The leader faces left, so "behind" is two units to its right.
            Assert.True(Vector2.Distance(joint.transform.position, new Vector2(2f, 0f)) < 1e-4f);
            // Eased from 0 towards 90 degrees, and left alone once within 10 degrees of it.
            Assert.InRange(joint.transform.eulerAngles.z, 80f, 81.5f);
        }
    }
}
