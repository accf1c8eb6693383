using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Rolls on every projectile hit, at most once per TickInterval: with BaseProbability per
    /// stacked count the hit is lucky. By default a lucky hit on the player does no damage.
    /// </summary>
    public abstract class StochasticProjectileHitOneTimePerk<T> : ProjectileHitOneTimePerk<T>, IChanceRelatedPerk
        where T : FeatureConfig
    {
        protected StochasticProjectileHitOneTimePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability)
            : base(perkAvailabilityConfiguration)
        {
            BaseProbability = baseProbability;
        }

        protected float BaseProbability { get; private set; }

        protected override void OnPlayerHitByProjectile(object sender, ProjectileCollisionEventArgs e)
        {
            if (IsLucky(e)) OnPlayerHitByProjectileWasLucky(e);
        }

        protected override void OnEnemyHitByProjectile(object sender, ProjectileCollisionEventArgs e)
        {
            if (IsLucky(e)) OnEnemyHitByProjectileWasLucky(e);
        }

        protected virtual void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            e.IgnoreDamage = true;
        }

        protected virtual void OnEnemyHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
        }

        private bool IsLucky(ProjectileCollisionEventArgs e)
        {
            if (ActiveCount <= 0 || !EnoughTimeHasPassed(e)) return false;
            return RandomHelpers.Range(0f, 1f) <= BaseProbability * ActiveCount;
        }
    }
}
