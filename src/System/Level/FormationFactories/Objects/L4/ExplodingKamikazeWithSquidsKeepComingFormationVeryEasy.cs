/*
 * Supplies the mothers for SquidsAsSpawnersWithMotherFormationBase. The constructor passes 4 and a
 * squid configuration: quantity 6, spawn delay 8, speed 1.5 and AlwaysFiringAfter2Configuration.
 * The overridden GetMothers returns a single spawner built by the injected
 * ExplodingKamikazeCarrierVeryEasy factory, with options and config forwarded unchanged.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class ExplodingKamikazeWithSquidsKeepComingFormationVeryEasy: SquidsAsSpawnersWithMotherFormationBase
    {
        public ExplodingKamikazeWithSquidsKeepComingFormationVeryEasy()
            : base(4, new SquidsInMotherFormationConfig
            {
                EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringAfter2Configuration,
                Quantity = 6,
                SpawnDelay = 8,
                Speed = 1.5f
            })
        {

        }
        /// <summary>
        /// GetMothers calls this directly, so it must be injected before mothers are requested.
        /// </summary>
        [Inject]
        public ExplodingKamikazeCarrierVeryEasy ExplodingKamikazeCarrier { get; set; }

        /// <summary>
        /// Each call returns a new list with one element, so the base always gets exactly one
        /// mother spawner.
        /// </summary>
        protected override List<IFormationSpawner> GetMothers(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new List<IFormationSpawner>
            {
                ExplodingKamikazeCarrier.CreateFormation(options,config)
            };
        }
    }
}
