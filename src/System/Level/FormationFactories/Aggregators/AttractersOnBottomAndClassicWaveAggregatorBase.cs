/*
 * Fills the inherited AttractersInRowBase slot with the injected AttracterOnBottomBase, so the
 * attracter-plus-classic-wave aggregator builds its attracters from the bottom variant. The
 * assignment waits for PostConstruct, after injection has set the property.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    public class AttractersOnBottomAndClassicWaveAggregatorBase : AttractersInRowAndClassicWaveAggregatorBase
    {
        [Inject]
        public AttracterOnBottomBase AttracterOnRowBase { get; set; }

        protected AttractersOnBottomAndClassicWaveAggregatorBase(int minLevel, int numberOfAttracterCompanionPairs, EnemyFiringConfiguration firingConfiguration) : base(minLevel, numberOfAttracterCompanionPairs, firingConfiguration)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            AttractersInRowBase = AttracterOnRowBase;
        }
    }
}
