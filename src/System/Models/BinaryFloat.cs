/*
 * Holds one value for the negative side and one for the positive side, and picks one by comparing
 * against thresholds.
 */
namespace Assets.Scripts.System.Models
{
    public class BinaryFloat
    {
        public float Negative { get; set; }
        public float Positive { get; set; }

        /// <summary>
        /// The first comparison decides unless the value equals its threshold; then the second pair
        /// breaks the tie. For example, 5 against 5 with 2 against 3 returns Negative.
        /// </summary>
        public float GetValueByThresholdAndTiebreaker(float threshold, float value, float threshold2, float value2)
        {
            if (value < threshold)
            {
                return Negative;
            }
            if (value > threshold)
            {
                return Positive;
            }
            if (value2 < threshold2)
            {
                return Negative;
            }
            
            return Positive;
        }
    }
}
