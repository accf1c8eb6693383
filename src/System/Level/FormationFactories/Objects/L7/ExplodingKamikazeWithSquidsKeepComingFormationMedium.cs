/*
 * Uses an exploding-kamikaze carrier as the mother of the squid-spawner base, with six squids at
 * speed 1.5 and a 6.5-second delay. The squids use the always-firing-after-two setup.
 * SpawnInterval is left unset.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class ExplodingKamikazeWithSquidsKeepComingFormationMedium : SquidsAsSpawnersWithMotherFormationBase
    {
        [Inject] public ExplodingKamikazeCarrierMedium ExplodingKamikazeCarrier { get; set; }
        
        public ExplodingKamikazeWithSquidsKeepComingFormationMedium() : base(7, new SquidsInMotherFormationConfig()
        {
            EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringAfter2Configuration,
            Quantity = 6,
            SpawnDelay = 6.5f,
            Speed = 1.5f
        })
        {
        }

        /// <summary>
        /// Single-element list built from the injected medium carrier.
        /// </summary>
        protected override List<IFormationSpawner> GetMothers(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            return new List<IFormationSpawner>()
            {
                ExplodingKamikazeCarrier.CreateFormation(options, config)
            };
        }
    }
}
