namespace Assets.Scripts.System.Features
{
    /// <summary>
    /// Rarity of a perk or consumable. The values follow CartridgeRarity number by number, so a
    /// cartridge rarity casts to the feature rarity it grants.
    /// </summary>
    public enum FeatureRarity
    {
        Common,
        Uncommon,
        Rare,
        Epic,
        Legendary
    }
}
