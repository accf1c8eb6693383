using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    /// <summary>
    /// Per-difficulty tuning for the Space Winner worm. Health is split across TotalParts
    /// segments. The intervals are read by the view: a full worm uses End, and values move toward
    /// Start as the worm loses parts.
    /// </summary>
    public abstract class SpaceWinnerConfig
    {
        public int Health { get; set; }
        public int TotalParts { get; set; }
        public Interval FireRateInterval { get; set; }
        public Interval HeadTorqueInterval { get; set; }
        public Interval SpeedInterval { get; set; }
    }
}
