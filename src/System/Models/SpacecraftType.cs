namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// Regular is every ship that is not a boss, a boss part, a hive part or a drone.
    /// </summary>
    public enum SpacecraftType
    {
        Regular,
        Boss,
        BossPart,
        Hive,
        CopycatDrone,
        HomingDrone,
        FlamethrowerDrone,
        VomitDrone,
        ShieldDrone,
        HealingDrone
    }
}
