/*
 * Fills in the carrier part of KamikazesCarriersClassicUnlockFormationBase, whose constructor gets
 * 3. GetCarrierFormation is overridden to return a spawner built by the injected
 * ExplodingKamikazeCarrierVeryEasy factory, with options and config forwarded unchanged.
 */
using System;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Random = System.Random;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class KamikazesCarrierAndMinionFormationEasy:KamikazesCarriersClassicUnlockFormationBase
    {
        public KamikazesCarrierAndMinionFormationEasy() : base(3)
        {
        }
        /// <summary>
        /// GetCarrierFormation calls this directly, so it must be injected before that call.
        /// </summary>
        [Inject]
        public ExplodingKamikazeCarrierVeryEasy CarrierFormation { get; set; }
        public override IFormationSpawner GetCarrierFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return CarrierFormation.CreateFormation(options, config);
        }
    }
}
