namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// A drone fires for TimeFiring seconds, then rests for TimeIdle seconds.
    /// </summary>
    public class DroneFiringConfiguration
    {
        public DroneFiringConfiguration()
        {
        }

        public float TimeFiring { get; set; }
        public float TimeIdle { get; set; }
    }
}
