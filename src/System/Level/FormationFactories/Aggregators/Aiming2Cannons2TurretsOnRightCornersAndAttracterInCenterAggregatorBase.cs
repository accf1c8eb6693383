/*
 * Specialises the right-corner turrets with a centre attracter aggregator by setting the inherited
 * TurretsFormation to the injected Aiming2Cannon2TurretsOnRightSideEasy formation. The assignment
 * is in PostConstruct because injection completes after construction.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    public class Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterAggregatorBase : TurretsOnRightCornersAndAttracterInCenterAggregatorBase
    {
        [Inject]
        public Aiming2Cannon2TurretsOnRightSideEasy Aiming2Cannon2TurretsOnRightSideEasy { get; set; }

        protected Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterAggregatorBase(int minLevel,
            int numberOfTurrets) : base(minLevel, numberOfTurrets)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            TurretsFormation = Aiming2Cannon2TurretsOnRightSideEasy;
        }
    }
}
