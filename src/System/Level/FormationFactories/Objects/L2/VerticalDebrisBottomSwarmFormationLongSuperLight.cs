/*
 * Defines a long deserted-debris swarm from the wide lower side, built on the horizontal-debris
 * base with no level attached.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalDebrisBottomSwarmFormationLongSuperLight : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// 91 per area at 0.22 sits between its two siblings: 91 × 0.22 = 20.02, against 125 × 0.16
        /// = 20 and 53 × 0.38 = 20.14.
        /// </summary>
        public VerticalDebrisBottomSwarmFormationLongSuperLight() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 91,
            SpawningRate = 0.22f,
            SpawningAreas = new[] { SpawningAreas.WideLowerSide },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.right
        })
        {
        }
    }
}
