/*
 * Defines the sparsest long deserted-debris swarm, entering from the wide upper side on the
 * horizontal-debris base with no level.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalDebrisBottomSwarmFormationLongSuperDuperLight : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// Only 53 per area, but at a rate of 0.38: 53 × 0.38 = 20.14, nearly the 20 of the
        /// LongLight variant's 125 × 0.16.
        /// </summary>
        public VerticalDebrisBottomSwarmFormationLongSuperDuperLight() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 53,
            SpawningRate = 0.38f,
            SpawningAreas = new[] { SpawningAreas.WideUpperSide },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.right
        })
        {
        }
    }
}
