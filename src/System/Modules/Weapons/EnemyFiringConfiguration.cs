using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// When an enemy fires: after InitialFireDelay, either one volley every FirePeriod
    /// (FireSingle), or bursts of FirePeriod seconds with IdleTime seconds of rest between them.
    /// </summary>
    public class EnemyFiringConfiguration
    {
        public EnemyFiringConfiguration()
        {
        }

        public bool FireSingle { get; set; }
        public Interval InitialFireDelay { get; set; }
        public Interval FirePeriod { get; set; }
        public Interval IdleTime { get; set; }

        public float DistanceOffset { get; set; }
    }
}
