/*
 * Medium version of the exploding-kamikaze-with-miners formation. Compared with the level-6 Easy
 * one, it uses LevelFourFiringConfig, 7 miners per stream instead of 6, a 5-second delay instead
 * of 6, and a 0.2-second interval instead of 0.3. Its mother is the delayed medium carrier.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class ExplodingKamikazeWithMinerKeepComingFormationMedium : MinerAsSpawnersWithMotherFormationBase
    {
        [Inject] public ExplodingKamikazeCarrierWithDelayMedium ExplodingKamikazeCarrierWithDelayMedium { get; set; }
        
        public ExplodingKamikazeWithMinerKeepComingFormationMedium() : base(7, new SquidsInMotherFormationConfig()
        {
            EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig,
            Quantity = 7,
            SpawnDelay = 5f,
            Speed = 1.5f,
            SpawnInterval = 0.2f
        })
        {
        }

        /// <summary>
        /// Returns only the injected delayed carrier, created with the caller's options and config
        /// as they were when CreateFormation began.
        /// </summary>
        protected override List<IFormationSpawner> GetMothers(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            return new List<IFormationSpawner>()
            {
                ExplodingKamikazeCarrierWithDelayMedium.CreateFormation(options, config)
            };
        }
    }
}
