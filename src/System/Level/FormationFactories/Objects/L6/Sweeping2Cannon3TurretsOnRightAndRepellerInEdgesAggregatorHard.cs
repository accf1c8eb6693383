/*
 * Hard counterpart of the level-5 sweeping-cannon aggregator. It uses the same one attracter pair,
 * 4.5 offset, radius 4 and four turrets, but passes 6 and places TurretHex3 turrets instead of
 * TurretHex2.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorHard : Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorBase
    {
        public Sweeping2Cannon3TurretsOnRightAndRepellerInEdgesAggregatorHard() : base(6, new TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration()
        {
            AttracterOffset = new Vector2(4.5f, 0),
            AttracterRadius = 4f,
            NumberOfAttracterPairs = 1,
            NumberOfTurrets = 4,
            Turret = TurretName.TurretHex3
        })
        {
        }
    }
}
