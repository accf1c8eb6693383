/*
 * Sets up a short DesertedDebris swarm from both wide sides, 14 per area at SpawningRate 0.375. It
 * passes FormationHelpers.NoLevel and PerpendicularTo Vector2.up to the horizontal debris swarm
 * base.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalDebrisSwarmFormationLightShort : HorizontalDebrisSwarmFormationBase
    {
        public HorizontalDebrisSwarmFormationLightShort() : 
            base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 14,
            SpawningRate = 0.375f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
                SpawningAreas.WideLeftSide,
            },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.up
        })
        {
        }
    }
}
