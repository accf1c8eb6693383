using System;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// What the run map tells of a level: the estimated chance that a boss, a merchant or a ship
    /// unlock is at this level or close behind it. The estimate is the true closeness (1 at the
    /// level itself, 2/3 one step behind, 1/3 two steps behind, else 0) blurred by a normal noise
    /// of width sigma; recon perks narrow sigma, making the estimate sharper.
    /// </summary>
    public class LevelProbabilities
    {
        public const float DefaultSigma = 0.3f;

        private const float AtLevel = 1f;
        private const float OneStepBehind = 2f / 3f;
        private const float TwoStepsBehind = 1f / 3f;

        private float _sigma = DefaultSigma;

        public float Boss { get; set; }

        public float Merchant { get; set; }

        public float ShipUnlock { get; set; }

        public void UpdateSigmas(float sigma)
        {
            _sigma = sigma;
        }

        public float GetProbability(bool atLevel, bool oneStepBehind, bool twoStepsBehind)
        {
            var value = atLevel ? AtLevel : oneStepBehind ? OneStepBehind : twoStepsBehind ? TwoStepsBehind : 0f;
            var estimate = value + NextGaussian() * _sigma;
            return Math.Max(0f, Math.Min(1f, estimate));
        }

        /// <summary>
        /// A standard normal draw (Box-Muller).
        /// </summary>
        private static float NextGaussian()
        {
            var u1 = 1f - RandomHelpers.Range(0f, 1f);
            var u2 = RandomHelpers.Range(0f, 1f);
            return (float)(Math.Sqrt(-2.0 * Math.Log(Math.Max(u1, 1e-6f))) * Math.Cos(2.0 * Math.PI * u2));
        }
    }
}
