/*
 * Minion swarm that moves each ship along a linear horizontal transient path from its spawning
 * area, and turns ships that start on the left around by 180 degrees.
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
    public class HorizontalMinionSwarmFormationBase : TransientLinearMinionSwarmFormationBase
    {

        protected HorizontalMinionSwarmFormationBase(int minLevel, SwarmFormationConfiguration configuration) : base(minLevel, configuration)
        {
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {
            // idx picks the spawning area from the configuration, so it has to be a valid index
            // into SpawningAreas.
            spacecraft.EnemyConfiguration.Path = new LinearHorizontalTransientPath(Configuration.SpawningAreas[idx]);
        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            // Only ships starting at negative x are rotated; all others keep their current
            // RotationDegrees.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.x < 0f)
            {
                spacecraft.EnemyConfiguration.RotationDegrees = 180;
            }
        }
    }
}
