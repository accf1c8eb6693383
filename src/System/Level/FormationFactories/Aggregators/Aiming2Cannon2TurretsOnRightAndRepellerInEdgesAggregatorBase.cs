/*
 * Specialises the turrets-on-right-with-edge-repellers aggregator by setting the inherited
 * TurretsFormation to the injected Aiming2Cannon2TurretsOnRightSideEasy formation. This happens in
 * PostConstruct because the injected property is not yet set when the constructor runs.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    public class Aiming2Cannon2TurretsOnRightAndRepellerInEdgesAggregatorBase : TurretsOnRightAndRepellerInEdgesAggregatorBase
    {
        [Inject]
        public Aiming2Cannon2TurretsOnRightSideEasy Aiming2Cannon2TurretsOnRightSideEasy { get; set; }
        protected Aiming2Cannon2TurretsOnRightAndRepellerInEdgesAggregatorBase(int minLevel, TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration configuration) : base(minLevel, configuration)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            TurretsFormation = Aiming2Cannon2TurretsOnRightSideEasy;
        }
    }
}
