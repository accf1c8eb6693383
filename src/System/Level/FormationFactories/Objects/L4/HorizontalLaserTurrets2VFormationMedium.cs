/*
 * Configures HorizontalLaserTurretsVFormationAggregatorBase with 4 and four turrets spawned 2
 * apart at speed 2. It adds one V formation with V spawns 2 apart, V speed 2 and level-one firing
 * for the V.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class HorizontalLaserTurrets2VFormationMedium : HorizontalLaserTurretsVFormationAggregatorBase
    {
        public HorizontalLaserTurrets2VFormationMedium() : base(4, new HorizontalLaserTurretsVFormationConfiguration
        {
            Quantity=4,
            TimeBetweenSpawns=2,
            TimeBetweenVSpawns=2,
            Speed=2,
            NumberOfVFormations=1,
            VFiringConfiguration = FormationConfiguration.LevelOneFiringConfig,
            VSpeed=2
        })
        {
        }
    }
}
