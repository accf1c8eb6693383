/*
 * Runs a ship with StrafingBehaviour in a headless scene for 120 steps and records its lowest and
 * highest height. It then checks that the ship reached both limits, overshot each by at most 0.1,
 * and is climbing again at the end.
 */
using Assets.Scripts.System.Behaviours;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Behaviours
{
    public class StrafingBehaviourTests
    {
        [Fact]
        public void BodyTurnsBackAtEachLimit()
        {
            Player.Reset();
            StrafingBehaviour strafing = null;
            Player.RegisterScene("Strafe", () =>
            {
                strafing = new GameObject("ship").AddComponent<StrafingBehaviour>();
                strafing.YUpperLimit = 1f;
                strafing.YLowerLimit = -1f;
                strafing.Speed = 2f;
                strafing.StartingTo = StrafingBehaviour.StartDirection.Up;
            });
            Player.LoadScene("Strafe");

            // Both extremes start at 0, the height of a fresh GameObject, so a ship that never
            // moved fails both ranges.
            float min = 0f, max = 0f;
            for (var frame = 0; frame < 120; frame++)
            {
                Player.Step();
                var y = strafing.transform.position.y;
                min = Mathf.Min(min, y);
                max = Mathf.Max(max, y);
            }

            // Up to the upper limit, down past the lower one, and up again: never more than a step beyond.
            Assert.InRange(max, 1f, 1.1f);
            Assert.InRange(min, -1.1f, -1f);
            // At speed 2 and sixtieth-of-a-second steps, the ship reaches 1 at 0.5 s and -1 at 1.5
            // s, then climbs through 0 at 2 s (120 steps). Its last velocity is therefore upward,
            // which shows it turned back at the lower limit.
            Assert.True(strafing.GetComponent<Rigidbody2D>().velocity.y > 0f);
        }
    }
}
