using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    /// <summary>
    /// A radar that missiles may share: a missile uses it instead of its own when the radars are
    /// alike and the missile is near the radar or turned much as it is.
    /// </summary>
    public class RadarShareInfo
    {
        /// <summary>
        /// Largest distance, in world units, at which a missile still shares the radar.
        /// </summary>
        public float MaxDistance { get; set; }

        /// <summary>
        /// Largest angle, in degrees, between the missile and the radar for sharing.
        /// </summary>
        public float MaxAngle { get; set; }

        public RadarView Radar { get; set; }

        public bool IsCompatible(Radar radar)
        {
            return Radar.Radar == radar;
        }

        public bool CloseTo(Transform t)
        {
            return Vector2.Distance(Radar.transform.position, t.position) <= MaxDistance;
        }

        public bool RotationBetween(Transform t)
        {
            return Quaternion.Angle(Radar.transform.rotation, t.rotation) <= MaxAngle;
        }
    }
}
