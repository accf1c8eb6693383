/*
 * Holds a weapon radar's range, angle and activation delay, and gives it value semantics. Clone
 * copies the three numbers into a new instance. Equality and the hash code compare all three, so
 * two separately built radars with the same numbers count as equal and land in the same hash
 * bucket. The constants are string keys that match the property names.
 */
using System;

namespace Assets.Scripts.System.Models.Weapons
{
    public class Radar
    {
        public const string RangePropertyName = "Range";
        public const string AnglePropertyName = "Angle";
        public const string ActivationDelayPropertyName = "ActivationDelay";

        public float Range { get; set; }
        public int Angle { get; set; }
        public float ActivationDelay { get; set; }

        #region Unity Runtime
        /// <summary>
        /// Null input returns null instead of throwing. Otherwise all three members are value
        /// types, so the copy shares no state with the source.
        /// </summary>
        public static Radar Clone(Radar radar)
        {
            if (radar == null) return radar;

            var result = new Radar();

            result.Range = radar.Range;
            result.ActivationDelay = radar.ActivationDelay;
            result.Angle = radar.Angle;

            return result;
        }


        /// <summary>
        /// Equals(object) reaches this only after it has ruled out null and a different runtime
        /// type, so no null check is made here.
        /// </summary>
        protected bool Equals(Radar other)
        {
            return Range.Equals(other.Range) &&
                   Angle == other.Angle &&
                   ActivationDelay.Equals(other.ActivationDelay);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((Radar)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by the prime 397 and XORs in the next
                // member. Unchecked lets the multiplication wrap instead of throwing on overflow.
                var hashCode = Range.GetHashCode();
                hashCode = (hashCode * 397) ^ Angle;
                hashCode = (hashCode * 397) ^ ActivationDelay.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// The static object.Equals returns true for two nulls and false when only one side is
        /// null. Otherwise it calls the virtual Equals above, so the operator never throws on null.
        /// </summary>
        public static bool operator ==(Radar left, Radar right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Radar left, Radar right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
