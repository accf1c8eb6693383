/*
 * Configures the shared sweeping-cannon aggregator with one attracter pair 4.5 units off centre
 * with radius 4 and four TurretHex2 turrets. All placement and spawning logic lives in the
 * aggregator base; this class only picks the values.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L5
{
    public class Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorMedium : Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorBase
    {
        /// <summary>
        /// The Hard variant passes the same offset, radius and counts, and differs only by passing
        /// 6 instead of 5 and using TurretHex3 turrets.
        /// </summary>
        public Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorMedium() : base(5, new TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration()
        {
            AttracterOffset = new Vector2(4.5f, 0),
            AttracterRadius = 4f,
            NumberOfAttracterPairs = 1,
            NumberOfTurrets = 4,
            Turret = TurretName.TurretHex2
        })
        {
        }
    }
}
