/*
 * Changes where the inherited upward effect is placed by adding a random offset within a circle.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class RadialFxBehaviour : UpwardFxBehaviour
    {
        private float _spawnRandomLimit = 3f;

        protected override void SetPosition()
        {
            var spawnPosition = (Vector3)Random.insideUnitCircle * _spawnRandomLimit;
            // The random offset is within radius 3 and is scaled by the inherited Speed and MyTime
            // values.
            transform.position = transform.position + spawnPosition * Speed * MyTime;
        }
    }
}
