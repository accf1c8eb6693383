/*
 * Configures the turrets-and-repellers aggregator with 4 and one turret of type TurretHex2. It
 * uses one attracter pair of radius 3, offset 4.5 along x, and level-four firing. All spawning
 * logic lives in Aiming2Cannon2TurretsOnRightAndRepellerInEdgesAggregatorBase.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class Aiming2Cannon1TurretsOnRightAndRepellerInEdgesAggregatorEasy : Aiming2Cannon2TurretsOnRightAndRepellerInEdgesAggregatorBase
    {
        public Aiming2Cannon1TurretsOnRightAndRepellerInEdgesAggregatorEasy() : base(4, new TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration
        {
            AttracterOffset = new Vector2(4.5f, 0f),
            AttracterRadius = 3,
            NumberOfAttracterPairs = 1,
            NumberOfTurrets = 1,
            EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig,
            Turret = TurretName.TurretHex2
        })
        {
        }
    }
}
