/*
 * Swarm formation settings: spawning areas, minions per area, spawning rate, speed and whether
 * enemies look at the player. The base constructor defaults firing to LevelOneFiringConfig. The
 * minion and debris subclasses preset the enemy model, and the debris subclass adds a
 * perpendicular direction. Base constructors run before subclass constructors, and object
 * initializers run after all of them, so initializers can override every preset.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.Model
{
    public class SwarmFormationConfiguration : FormationConfiguration
    {
        public SpawningAreas[] SpawningAreas { get; set; }
        public int NumberOfMinionsPerArea { get; set; }
        public float SpawningRate { get; set; }
        
        public SwarmFormationConfiguration()
        {
            EnemyFiringConfiguration = LevelOneFiringConfig;
        }
        /// <summary>
        /// A public field defaulting to 3, separate from the inherited TargetSpeed property.
        /// </summary>
        public float Speed = 3;
        public bool LookAtPlayer { get; set; }
    }

    public class MinionSwarmFormationConfiguration : SwarmFormationConfiguration
    {
        public MinionSwarmFormationConfiguration()
        {
            EnemyModel = EnemyModel.Simple;
            EnemySubModel = EnemySubModel.Minion;
        }
        
    }

    public class DebrisSwarmFormationConfiguration : SwarmFormationConfiguration
    {
        public DebrisSwarmFormationConfiguration()
        {
            EnemyModel = EnemyModel.Debris;
        }
        public UnityEngine.Vector2 PerpendicularTo { get; set; }
    }
}
