/*
 * Sends debris swarm ships along straight vertical paths, one path per configured spawning area,
 * and copies the configured PerpendicularTo onto each ship. Each ship's rotation is set from the
 * side of y = 0 on which its path starts.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class VerticalDebrisSwarmFormationBase : TransientLinearSwarmFormationBase
    {
        /// <summary>
        /// The configuration is kept with its debris-specific type so that PerpendicularTo can be
        /// read. The base class receives the same object.
        /// </summary>
        private readonly DebrisSwarmFormationConfiguration _configuration;

        protected VerticalDebrisSwarmFormationBase(int minLevel, 
                                            DebrisSwarmFormationConfiguration configuration)
            : base(minLevel, configuration)
        {
            _configuration = configuration;
        }

        protected override void GetPath(Spacecraft spacecraft, int idx)
        {
            // idx must be a valid index into SpawningAreas. The starting point of this path later
            // decides the rotation.
            spacecraft.EnemyConfiguration.Path = new LinearVerticalTransientPath(Configuration.SpawningAreas[idx]);
            spacecraft.EnemyConfiguration.PerpendicularTo = _configuration.PerpendicularTo;
        }

        protected override void GetRotation(Spacecraft spacecraft)
        {
            if (Configuration.LookAtPlayer == true)
                spacecraft.EnemyConfiguration.Rotation = new Models.RotationBehaviour(){ LookAtPlayer = true };
            // This step runs even when LookAtPlayer is set. A start below y = 0 gives -90 degrees,
            // and any other start, including exactly 0, gives 90.
            if (spacecraft.EnemyConfiguration.Path.StartingPoint.y < 0)
                spacecraft.EnemyConfiguration.RotationDegrees = -90;
            else
                spacecraft.EnemyConfiguration.RotationDegrees = 90;
        }
    }
}
