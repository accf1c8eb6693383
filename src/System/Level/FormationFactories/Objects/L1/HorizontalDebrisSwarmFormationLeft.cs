/*
 * Holds two DesertedDebris swarm formations that differ only in side and density. One comes from
 * the wide right side with 91 per area at SpawningRate 0.22, the other from the wide left with 80
 * at 0.25. Both pass FormationHelpers.NoLevel and are perpendicular to Vector2.up.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalDebrisSwarmFromRightFormation : HorizontalDebrisSwarmFormationBase
    {
        public HorizontalDebrisSwarmFromRightFormation() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 91,
            SpawningRate = 0.22f,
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
    
    public class HorizontalDebrisSwarmFromLeftFormation : HorizontalDebrisSwarmFormationBase
    {
        public HorizontalDebrisSwarmFromLeftFormation() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 80,
            SpawningRate = 0.25f,
            SpawningAreas = new []
            {
                SpawningAreas.WideLeftSide,
            },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.up
        })
        {
        }
    }
}
