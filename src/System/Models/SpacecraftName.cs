namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The names of the playable ships.
    /// </summary>
    public enum SpacecraftName
    {
        Mole,
        Lotus,
        Corvette,
        Erebus,
        Kilgore,
        Lily,
        Dove,
        Eagle,
        StarFury,
        Stag,
        LostEagle,
        Mobu,
        Peregrine,
        Aisling,
        Kleinally,
        Minober
    }
}
