/*
 * Holds the tuning values for one Bally fight: four firing configurations, health, a stage
 * interval, a Stages array and speed. BallyFormation fills these per difficulty and, in lost form,
 * changes them in place.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class BallyBossData
    {
        public EnemyFiringConfiguration S1FiringConfiguration { get; set; }

        public EnemyFiringConfiguration S2FiringConfiguration { get; set; }
        public EnemyFiringConfiguration S3FiringConfiguration { get; set; }
        public EnemyFiringConfiguration S4FiringConfiguration { get; set; }

        public int Stage4Interval { get; set; }
        public int Health { get; set; }
        public float[] Stages { get; set; }
        public float Speed { get; set; }
    }
}
