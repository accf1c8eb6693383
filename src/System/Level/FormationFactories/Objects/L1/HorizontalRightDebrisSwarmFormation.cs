/*
 * Configures a DesertedDebris swarm from the wide right side, 67 per area at SpawningRate 0.3,
 * perpendicular to Vector2.up. It passes FormationHelpers.NoLevel and is less dense than
 * HorizontalDebrisSwarmFromRightFormation's 91 at 0.22.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalRightDebrisSwarmFormation : HorizontalDebrisSwarmFormationBase
    {
        public HorizontalRightDebrisSwarmFormation() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 67,
            SpawningRate = 0.3f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
            },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.up
        })
        {
        }
    }
}
