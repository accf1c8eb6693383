/*
 * Cartridge rarity tiers, whose ordinals run from Common (0) to Unique (5).
 */
namespace Assets.Scripts.System.Slam.Model
{
    public enum CartridgeRarity
    {
        Common,
        Uncommon,
        Rare,
        Epic,
        Legendary,
        Unique
    }
}
