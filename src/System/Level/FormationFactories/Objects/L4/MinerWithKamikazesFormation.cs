/*
 * Combines a bottom miner row with kamikaze waves. The constructor passes 4 as
 * FormationFactoryBase's minLevel. CreateFormation builds one spawner from each of three injected
 * factories and wraps them in a FormationSpawnComposite with first argument 1f.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class MinerWithKamikazesFormation : FormationFactoryBase<FormationConfiguration>
    {
        public MinerWithKamikazesFormation()
            : base(4)
        {
        }
        [Inject]
        public MinerFromBottomFormation MinerFromBottomFormation { get; set; }
        [Inject]
        public MicroOnlyKamikazesFormationFew MicroOnlyKamikazesFormationFew { get; set; }
        [Inject]
        public MicroOnlyKamikazesFormationEasy MicroOnlyKamikazesFormationEasy { get; set; }
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Order is the bottom miner row, then the "Few" kamikazes, then two separate spawners
            // from the same "Easy" kamikaze factory, so that wave appears twice. All three
            // injected properties must be set first.
            return new FormationSpawnComposite(1f, new[]
            {
                   MinerFromBottomFormation.CreateFormation(options,config),
                   MicroOnlyKamikazesFormationFew.CreateFormation(options,config),
                   MicroOnlyKamikazesFormationEasy.CreateFormation(options,config),
                   MicroOnlyKamikazesFormationEasy.CreateFormation(options,config)
                });

        }
    }
}
