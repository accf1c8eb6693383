/*
 * Minion swarm whose ships follow a ramping horizontal transient path from their spawning area,
 * with ships that start on the left turned around by 180 degrees.
 */
using System;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class HorizontalRampingMinionSwarmFormationBase : TransientLinearMinionSwarmFormationBase
    {
        protected HorizontalRampingMinionSwarmFormationBase(int minLevel, SwarmFormationConfiguration configuration) : base(minLevel, configuration)
        {
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {
            // Each ship's spawning area is looked up by idx, which must fall within
            // Configuration.SpawningAreas.
            spacecraft.EnemyConfiguration.Path = new RampingHorizontalFromRightTransientPath(Configuration.SpawningAreas[idx]);

        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            // The rotation depends only on whether the path starts at negative x; other ships keep
            // the rotation they already have.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.x < 0f)
            {
                spacecraft.EnemyConfiguration.RotationDegrees = 180;
            }
        }
    }
}
