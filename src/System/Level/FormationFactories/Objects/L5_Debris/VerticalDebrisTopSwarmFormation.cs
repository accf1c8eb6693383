/*
 * Configures the vertical debris swarm base with thirty deserted-debris pieces from the wide upper
 * area, with no minimum level.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L5_Debris
{
    /// <summary>
    /// Debris falling from the top edge, a new piece every 0.3 s.
    /// </summary>
    public class VerticalDebrisTopSwarmFormation : VerticalDebrisSwarmFormationBase
    {
        /// <summary>
        /// PerpendicularTo is the horizontal unit vector. With one piece every 0.3 s, the thirty
        /// pieces take about 9 s to arrive.
        /// </summary>
        public VerticalDebrisTopSwarmFormation() : base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 30,
            SpawningRate = 0.3f,
            SpawningAreas = new[] { SpawningAreas.WideUpperSide },
            EnemySubModel = EnemySubModel.DesertedDebris,
            PerpendicularTo = Vector2.right
        })
        {
        }
    }
}
