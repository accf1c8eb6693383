using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// One hit: who takes how much damage, from whom and by what; Killed tells whether it
    /// destroyed the target.
    /// </summary>
    public class DamageInfo
    {
        public Spacecraft.Spacecraft Target { get; set; }
        public Spacecraft.Spacecraft Source { get; set; }
        public float Damage { get; set; }
        public ProjectileInformation ProjectileInformation { get; set; }
        public string FrameworkSource { get; set; }
        public bool Contact { get; set; }
        public bool Killed { get; set; }
    }
}
