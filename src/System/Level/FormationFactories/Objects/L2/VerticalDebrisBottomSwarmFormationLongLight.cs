/*
 * Defines a long, light swarm of deserted-debris enemies from the wide upper side, using the
 * horizontal-debris base with no level attached.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalDebrisBottomSwarmFormationLongLight : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// 125 per area × 0.16 = 20, close to the 20.14 and 20.02 of the SuperDuperLight and
        /// SuperLight variants, which trade count against rate.
        /// </summary>
        public VerticalDebrisBottomSwarmFormationLongLight() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 125,
            SpawningRate = 0.16f,
            SpawningAreas = new[] { SpawningAreas.WideUpperSide },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.right
        })
        {
        }
    }
}
