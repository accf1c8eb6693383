/*
 * Configures the laser-turret V aggregator with 14 turrets spawned 1.4 seconds apart at speed 2.2.
 * It adds two V formations spawned 2 seconds apart, moving at speed 2 and using the level-three
 * firing setup.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class HorizontalLaserTurretSwarmVFormationMedium : HorizontalLaserTurretSwarmVFormationAggregatorBase
    {
        public HorizontalLaserTurretSwarmVFormationMedium() : base(7, new HorizontalLaserTurretsVFormationConfiguration()
        {
            Quantity = 14,
            TimeBetweenSpawns = 1.4f,
            Speed = 2.2f,
            NumberOfVFormations = 2,
            TimeBetweenVSpawns = 2f,
            VFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig,
            VSpeed = 2f,
        }) { }
    }
}
