/*
 * Fills in the carrier part of KamikazesCarriersClassicUnlockFormationBase, whose constructor gets
 * 4. GetCarrierFormation is overridden to return a spawner from the injected
 * ExplodingKamikazeCarrierWithDelayEasy factory, with options and config passed on unchanged.
 */
using System;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Random = System.Random;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class KamikazesCarrierAndMinionUnlockFormationMedium : KamikazesCarriersClassicUnlockFormationBase
    {
        public KamikazesCarrierAndMinionUnlockFormationMedium()
            : base(4)
        {

        }
        /// <summary>
        /// GetCarrierFormation uses this directly, so it must be set before that call.
        /// </summary>
        [Inject]
        public ExplodingKamikazeCarrierWithDelayEasy CarrierFormation { get; set; }
        public override IFormationSpawner GetCarrierFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return CarrierFormation.CreateFormation(options,config);
        }
    }
}
