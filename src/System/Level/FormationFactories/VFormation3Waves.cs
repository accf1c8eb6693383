/*
 * Sets up the V formation aggregator with no level, 1f, 3 and the level-three firing
 * configuration, and adds nothing else.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class VFormation3Waves : VFormationAggregatorBase
    {

        public VFormation3Waves() : base(FormationHelpers.NoLevel, 1f, 3, FormationConfiguration.LevelThreeFiringConfig)
        {
        }
    }
}
