/*
 * Gives minion swarm ships a VerticalLTransientPath built from their spawning area. Ships whose
 * path starts left of x = 0 are mirrored.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class VerticalLMinionSwarFormationBase : TransientLinearMinionSwarmFormationBase
    {
        protected VerticalLMinionSwarFormationBase(int minLevel, SwarmFormationConfiguration configuration)
                                            : base(minLevel, configuration)
        {
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {
            // idx selects the spawning area, so it must be within SpawningAreas.
            spacecraft.EnemyConfiguration.Path = new VerticalLTransientPath(Configuration.SpawningAreas[idx]);
        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            // A ship that starts at x = 0 or to the right of it keeps its existing
            // RotationDegrees.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.x < 0)
                spacecraft.EnemyConfiguration.RotationDegrees = 180; //mirror on x asix
        }
    }
}
