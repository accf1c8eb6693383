namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// What a cartridge gives. Add, the default, marks the cartridges that gold mode adds to the
    /// selection on its own; the others unlock a perk or a consumable.
    /// </summary>
    public enum CartridgeType
    {
        Add,
        Perk,
        Consumable
    }
}
