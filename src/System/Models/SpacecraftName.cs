namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The names of the playable ships, the lost variants written without their space.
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
        LostStag,
        LostMole,
        Mobu,
        Peregrine,
        Aisling,
        Kleinally,
        Minober
    }
}
