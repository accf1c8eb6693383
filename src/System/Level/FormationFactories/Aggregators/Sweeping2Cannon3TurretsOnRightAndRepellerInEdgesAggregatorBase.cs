/*
 * Picks the sweeping cannon turrets on the right as the turret formation of the repeller-in-edges
 * aggregate. The assignment waits for the PostConstruct hook, since the injected property is still
 * null while the constructor runs.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The repellers on the edges with sweeping cannon turrets on the right.
    /// </summary>
    public abstract class Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorBase : TurretsOnRightAndRepellerInEdgesAggregatorBase
    {
        [Inject]
        public Sweeping2Cannon3TurretsOnRightSideMedium Sweeping2Cannon3TurretsOnRightSideMedium { get; set; }

        protected Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorBase(int minLevel, TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration configuration)
            : base(minLevel, configuration)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            TurretsFormation = Sweeping2Cannon3TurretsOnRightSideMedium;
        }
    }
}
