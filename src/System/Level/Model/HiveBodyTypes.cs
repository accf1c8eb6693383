namespace Assets.Scripts.System.Level.Model
{
    /// <summary>
    /// The kinds of body part a hive agglomerate is built from (the HiveSimple and HiveLarva
    /// ships).
    /// </summary>
    public enum HiveBodyTypes
    {
        Simple,
        Larva
    }
}
