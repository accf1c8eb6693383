/*
 * Spreads a debris swarm horizontally. Each ship gets a linear transient path from its spawning
 * area and the configured PerpendicularTo setting, and ships starting on the left are turned
 * around.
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
    public class HorizontalDebrisSwarmFormationBase : TransientLinearSwarmFormationBase
    {
        /// <summary>
        /// Kept with its DebrisSwarmFormationConfiguration type, which carries the PerpendicularTo
        /// value read in GetPath.
        /// </summary>
        private readonly DebrisSwarmFormationConfiguration _configuration;
        protected HorizontalDebrisSwarmFormationBase(int minLevel, DebrisSwarmFormationConfiguration configuration) : base(minLevel, configuration)
        {
            _configuration = configuration;
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {

            // idx selects the spawning area, so it must be below the number of configured areas.
            spacecraft.EnemyConfiguration.Path = new LinearHorizontalTransientPath(Configuration.SpawningAreas[idx]);
            spacecraft.EnemyConfiguration.PerpendicularTo = _configuration.PerpendicularTo;
        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            // A start left of x = 0 sets the rotation to 180 degrees; ships starting elsewhere
            // keep their existing rotation.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.x < 0f)
            {
                spacecraft.EnemyConfiguration.RotationDegrees = 180;
            }
        }
    }
}
