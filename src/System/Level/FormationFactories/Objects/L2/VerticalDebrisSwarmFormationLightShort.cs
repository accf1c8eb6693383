/*
 * Defines a short deserted-debris swarm from both the wide lower and wide upper sides, using the
 * horizontal-debris base with no level attached.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalDebrisSwarmFormationLightShort : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// With two areas, 12 per area gives 24 debris. 12 × 0.45 = 5.4, the delay set by
        /// TwoTwoTurretsOnRightAndVerticalDebrisFlowFormation.
        /// </summary>
        public VerticalDebrisSwarmFormationLightShort() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 12,
            SpawningRate = 0.45f,
            SpawningAreas = new[] { SpawningAreas.WideLowerSide, SpawningAreas.WideUpperSide },
            EnemySubModel = Models.EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.right
        })
        {
        }
    }
}
