/*
 * Fills every weapon slot of the pattern from one template. A separate Weapon.Clone call is made
 * for each slot rather than storing one shared reference, and the shared builder is returned for
 * chaining.
 */
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
    public class ProjectilePatternWeaponsBuilder {
        private ProjectilePatternBuilder _patternBuilder;

        public ProjectilePatternWeaponsBuilder(ProjectilePatternBuilder patternBuilder) {
            _patternBuilder = patternBuilder;
        }
        
        public ProjectilePatternBuilder AllEqual(Weapon weapon) {
            for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
                _patternBuilder.ProjectilePattern.Weapons[i] = Weapon.Clone(weapon);
            }

            return _patternBuilder;
        }
    }
}
