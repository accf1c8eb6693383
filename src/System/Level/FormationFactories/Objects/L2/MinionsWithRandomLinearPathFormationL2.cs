/*
 * Configures a wave of 30 simple minion enemies on random straight-line paths. Spawning is
 * inherited, so only the configuration differs from the other linear-path waves.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class MinionsWithRandomLinearPathFormationL2 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinionsWithRandomLinearPathFormationL2() : base(2, false)
        {
            // This replaces any configuration the base set. Compared with the miner wave, ships
            // spawn 0.4 apart and use the level-two firing setup.
            FormationConfiguration = new FormationConfiguration
            {
                Count = 30,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Minion,
                TargetSpeed = 4.5f,
                SpawnInterval = 0.4f,
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
            };
        }
    }
}
