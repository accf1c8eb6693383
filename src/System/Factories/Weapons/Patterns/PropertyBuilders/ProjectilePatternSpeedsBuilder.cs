/*
 * Multiplies each projectile's speed by a factor that grows layer by layer, taken from the shared
 * base-class helper. Weapons must already hold an entry for each projectile, since each existing
 * speed is scaled in place.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
    public class ProjectilePatternSpeedsBuilder: ProjectilePatternWeaponPropertyBuilder {
        public ProjectilePatternSpeedsBuilder(ProjectilePatternBuilder patternBuilder) : base(patternBuilder)
        {
        }
        
        public ProjectilePatternBuilder SequentialPerLayer(float initialSpeed, float stepSpeed) {
            for (var i = 0; i < PatternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
                var multiplier = GetMultiplierForSequentialPerLayer(i, initialSpeed, stepSpeed);

                PatternBuilder.ProjectilePattern.Weapons[i].Projectile.Speed *= multiplier;
            }
            return PatternBuilder;
        }
    }
}
