using Assets.Scripts.System.Features.Perks.Observable;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// While the player fires, its own projectiles are pulled back around it for a moment, then
    /// pushed out again.
    /// </summary>
    public class AttractProjectilesPerk : AttractProjectilesPerkBase
    {
        public AttractProjectilesPerk() : base(10f, 1.5f, 2, 1f, 0.1f, 1.5f)
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Rare;
        }
    }
}
