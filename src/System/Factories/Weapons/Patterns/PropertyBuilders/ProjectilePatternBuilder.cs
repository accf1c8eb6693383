/*
 * Assembles a ProjectilePattern through a fluent chain. The constructor creates the pattern for a
 * fixed number of projectiles, and each of Weapons, Angles, Offsets, Speeds and Lifetimes returns
 * a new sub-builder bound to this builder. Build returns the same pattern that the chain worked
 * on.
 */
namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
    /// <summary>
    /// Builds a ProjectilePattern one property at a time: each property builder fills its part of
    /// the pattern and hands this builder back.
    /// </summary>
    public class ProjectilePatternBuilder
    {
        public ProjectilePatternBuilder(int numberOfProjectiles)
        {
            ProjectilePattern = new ProjectilePattern(numberOfProjectiles);
        }

        public ProjectilePattern ProjectilePattern { get; private set; }

        public int MaxNumberOfProjectilesInALayer { get; set; }

        public int NumberOfLayers { get; set; }

        public ProjectilePatternWeaponsBuilder Weapons
        {
            get { return new ProjectilePatternWeaponsBuilder(this); }
        }

        public ProjectilePatternAnglesBuilder Angles
        {
            get { return new ProjectilePatternAnglesBuilder(this); }
        }

        public ProjectilePatternOffsetsBuilder Offsets
        {
            get { return new ProjectilePatternOffsetsBuilder(this); }
        }

        public ProjectilePatternSpeedsBuilder Speeds
        {
            get { return new ProjectilePatternSpeedsBuilder(this); }
        }

        public ProjectilePatternLifetimesBuilder Lifetimes
        {
            get { return new ProjectilePatternLifetimesBuilder(this); }
        }

        public ProjectilePattern Build()
        {
            // Returns the live instance, not a copy, so changes made through the builder after
            // Build still show in the returned pattern.
            return ProjectilePattern;
        }
    }
}
