/*
 * Sets up the missile salvo on-hit base from level 20 with 0.1f, 20 and 3f, as a Rare perk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileSalvoOnHitPerk : MissileSalvoOnHitPerkBase
    {
        public MissileSalvoOnHitPerk() : base(new PerkAvailabilityConfiguration {Level = 20}, 0.1f, 20, 3f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
