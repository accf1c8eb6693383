/*
 * Builds a formation where an exploding-kamikaze carrier is the mother and miners keep arriving
 * from the bottom, top and left. The inherited CreateFormation copies Quantity 6, Speed 1.5 and
 * SpawnInterval 0.3 onto each of the three miner formations and passes SpawnDelay 6 to SetDelays.
 * It calls GetMothers here for the carrier before it clears any configuration flags.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class ExplodingKamikazeWithMinerKeepComingFormationEasy : MinerAsSpawnersWithMotherFormationBase
    {
        /// <summary>
        /// Filled by injection. It must be set before CreateFormation runs, because GetMothers
        /// dereferences it.
        /// </summary>
        [Inject] public ExplodingKamikazeCarrierEasy ExplodingKamikazeCarrier { get; set; }
        
        public ExplodingKamikazeWithMinerKeepComingFormationEasy() : base(6, new SquidsInMotherFormationConfig()
        {
            EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig,
            Quantity = 6,
            SpawnDelay = 6f,
            Speed = 1.5f,
            SpawnInterval = 0.3f
        })
        {
        }

        /// <summary>
        /// Returns a one-element list with the carrier formation, built with the caller's options
        /// and configuration unchanged.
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
