/*
 * Holds the pattern builder shared by the per-weapon property builders and turns a projectile
 * index into a multiplier based on its layer.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
    public class ProjectilePatternWeaponPropertyBuilder {
        protected ProjectilePatternBuilder PatternBuilder;

        public ProjectilePatternWeaponPropertyBuilder(ProjectilePatternBuilder patternBuilder)
        {
            PatternBuilder = patternBuilder;
        }

        /// <summary>
        /// The layer is the index divided by MaxNumberOfProjectilesInALayer, floored, and the
        /// result is initialValue * (1 + layer * step). With 4 per layer, i = 5, initial 2 and step
        /// 0.5, this gives layer 1 and a result of 3.
        /// </summary>
        protected float GetMultiplierForSequentialPerLayer(int i, float initialValue, float step) {
            // The error is only logged; execution still reaches the division.
            if (PatternBuilder.MaxNumberOfProjectilesInALayer <= 0) {
                Debug.LogError("PatternBuilder.MaxNumberOfProjectilesInALayer has not been defined when building the projectile pattern.");
            }
            
            var noOfLayers = Mathf.Floor(i / PatternBuilder.MaxNumberOfProjectilesInALayer);
            
            return initialValue * (1 + noOfLayers * step);
        }
    }
}
