/*
 * Gives a turret child a SweepingBehaviour with two angles and lets it sweep up to the last one.
 * It then counts the steps it takes to swing back to the first, checking that the return is a
 * near-instant reset and not a second sweep.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Models;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Behaviours
{
    public class SweepingBehaviourTests
    {
        [Fact]
        public void AfterItsLastAngleATurretTurnsBackToItsFirstAtFortyTimesItsSpeed()
        {
            Player.Reset();
            SweepingBehaviour sweeping = null;
            Player.RegisterScene("Sweep", () =>
            {
                // As the carrier formations' turrets: -30 to 30 degrees at 30 a second, not ping-pong.
                var turret = new GameObject("turret");
                sweeping = new GameObject("weapons").AddComponent<SweepingBehaviour>();
                sweeping.transform.parent = turret.transform;
                sweeping.AnglesList = new AnglesList { -30f, 30f };
                sweeping.AngularSpeed = 30;
            });
            Player.LoadScene("Sweep");

            var frames = 0;
            while (Mathf.DeltaAngle(0f, sweeping.transform.eulerAngles.z) < 29.9f && frames++ < 300) Player.Step();
            var turningBack = 0;
            while (Mathf.DeltaAngle(0f, sweeping.transform.eulerAngles.z) > -29.9f && turningBack++ < 300) Player.Step();

            // 60 degrees at 1200 a second take 0.05 s, three frames.
            Assert.InRange(turningBack, 1, 4);
        }
    }
}
