/*
 * Extends the horizontal laser turret settings with the number of V formations, the time between
 * them, their firing configuration and their speed.
 */
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.Model
{
    public class HorizontalLaserTurretsVFormationConfiguration : HorizontalLaserTurretsConfiguration
    {
        public int NumberOfVFormations { get; set; }
        public float TimeBetweenVSpawns { get; set; }
        public EnemyFiringConfiguration VFiringConfiguration { get; set; }
        public float VSpeed { get; set; }
    }
}
