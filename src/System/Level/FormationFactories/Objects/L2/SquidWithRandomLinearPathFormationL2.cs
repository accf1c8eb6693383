/*
 * Configures a wave of 30 simple enemies of the Vomiter sub-model on random straight-line paths,
 * using the inherited linear-path spawning.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class SquidWithRandomLinearPathFormationL2 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public SquidWithRandomLinearPathFormationL2() : base(2, false)
        {
            // This replaces any configuration the base set. At speed 2.2 against 4.5 it is the
            // slowest L2 linear-path wave, and at 0.2 apart its spawns are the densest.
            this.FormationConfiguration = new FormationConfiguration
            {
                Count = 30,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Vomiter,
                TargetSpeed = 2.2f,
                SpawnInterval = 0.2f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointSixFiringConfig
            };
        }
    }
}
