namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Weapons that only features fire, by the names WeaponController knows them under.
    /// </summary>
    public enum PerkWeapons
    {
        AtomicBomb,
        Flamethrower,
        Vomit
    }
}
