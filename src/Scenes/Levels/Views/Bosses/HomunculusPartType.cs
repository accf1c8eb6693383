namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    /// <summary>
    /// The parts the Homunculus boss shows.
    /// </summary>
    public enum HomunculusPartType
    {
        SmallEye,
        RegularEye,
        MediumEye,
        BigEye,
        Belly,
        BellyEye,
        Head
    }
}
