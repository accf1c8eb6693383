/*
 * Configures a wave of 40 simple miner enemies on random straight-line paths. All spawning and
 * pathing comes from the inherited linear-path base; this class only supplies the configuration it
 * reads.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class MinersWithRandomLinearPathFormationL2 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinersWithRandomLinearPathFormationL2() : base(2, false)
        {
            // Assigned after the base constructor has run, so this replaces any configuration the
            // base set.
            FormationConfiguration = new FormationConfiguration
            {
                Count = 40,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Miner,
                TargetSpeed = 4.5f,
                SpawnInterval = 0.3f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
            };
        }
    }
}
