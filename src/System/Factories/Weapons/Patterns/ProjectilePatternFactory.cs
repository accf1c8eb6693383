using Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Factories.Weapons.Patterns
{
    /// <summary>
    /// Makes the projectile pattern a weapon names: "Radial" spreads the projectiles evenly
    /// around the source, "Horizontal" sends them left and right, anything else straight ahead.
    /// </summary>
    public class ProjectilePatternFactory
    {
        public const string Radial = "Radial";
        public const string Horizontal = "Horizontal";

        public ProjectilePattern Get(Weapon weapon, string pattern, int numberOfProjectiles)
        {
            var builder = new ProjectilePatternBuilder(numberOfProjectiles < 1 ? 1 : numberOfProjectiles);
            builder.Weapons.AllEqual(weapon);
            builder.Offsets.None();

            switch (pattern)
            {
                case Radial:
                    builder.Angles.Radial();
                    break;
                case Horizontal:
                    builder.Angles.Sequential(90, 270, 180);
                    break;
                default:
                    builder.Angles.None();
                    break;
            }

            return builder.Build();
        }
    }
}
