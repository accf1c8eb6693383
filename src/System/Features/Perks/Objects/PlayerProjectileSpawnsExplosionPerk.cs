/*
 * Sets up the hit-spawns-weapon base from level 40 with 0.075f and the Grenade weapon type, as a
 * Common perk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    class PlayerProjectileSpawnsExplosionPerk : PlayerProjectileHitSpawnsWeaponBase
    {
        public PlayerProjectileSpawnsExplosionPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 40,
            },
            0.075f, WeaponType.Grenade)
        {
            Rarity = FeatureRarity.Common;
            // TickInterval is set to 0.5f after the base constructor has run.
            TickInterval = 0.5f;
        }
    }
}
