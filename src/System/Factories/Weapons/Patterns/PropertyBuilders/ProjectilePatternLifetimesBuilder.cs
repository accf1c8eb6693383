/*
 * Multiplies each projectile's lifetime in the pattern by a factor that grows layer by layer. The
 * factor comes from the shared base-class helper. Weapons must already hold an entry for each
 * projectile, because each lifetime is scaled in place.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
    public class ProjectilePatternLifetimesBuilder: ProjectilePatternWeaponPropertyBuilder {
        public ProjectilePatternLifetimesBuilder(ProjectilePatternBuilder patternBuilder) : base(patternBuilder)
        {
        }
        
        public ProjectilePatternBuilder SequentialPerLayer(float initialLifetime, float stepLifetime) {
            for (var i = 0; i < PatternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
                var multiplier = GetMultiplierForSequentialPerLayer(i, initialLifetime, stepLifetime);

                PatternBuilder.ProjectilePattern.Weapons[i].Projectile.Lifetime *= multiplier;
            }
            return PatternBuilder;
        }
    }
}
