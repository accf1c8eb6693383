/*
 * Moves minion swarm ships along straight vertical paths from their spawning areas. Each ship's
 * rotation is set from the side of y = 0 on which it starts, and the ship can optionally be made
 * to look at the player.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class VerticalMinionSwarmFormationBase : TransientLinearMinionSwarmFormationBase
    {
        protected VerticalMinionSwarmFormationBase(int minLevel, SwarmFormationConfiguration configuration)
                                            : base(minLevel, configuration)
        {
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {
            // idx must be a valid index into SpawningAreas.
            spacecraft.EnemyConfiguration.Path = new LinearVerticalTransientPath(Configuration.SpawningAreas[idx]);
        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            if (Configuration.LookAtPlayer == true)
                spacecraft.EnemyConfiguration.Rotation = new Models.RotationBehaviour(){ LookAtPlayer = true };
            // This is applied whatever LookAtPlayer is. A start below zero gives -90 degrees, and
            // a start at zero or above gives 90.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.y < 0)
                spacecraft.EnemyConfiguration.RotationDegrees = -90;
            else
                spacecraft.EnemyConfiguration.RotationDegrees = 90;
        }
    }
}
