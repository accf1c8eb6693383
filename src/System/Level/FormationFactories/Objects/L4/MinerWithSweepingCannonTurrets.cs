/*
 * Pairs a top miner row with sweeping cannon turrets. The constructor passes 4 as
 * FormationFactoryBase's minLevel. CreateFormation builds a spawner from each injected factory and
 * combines them in a FormationSpawnComposite.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class MinerWithSweepingCannonTurrets : FormationFactoryBase<FormationConfiguration>
    {
        public MinerWithSweepingCannonTurrets()
            : base(4)
        {
        }
        [Inject]
        public MinerFromTopFormation MinerFromTopFormation { get; set; }
        [Inject]
        public Sweeping2Cannon4TurretsOnRightSideHard Sweeping2Cannon4TurretsOnRightSideHard { get; set; }
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The inherited Xoffset value is passed as the composite's first argument. The miner
            // row comes before the turrets, and both factories must be injected beforehand.
            return new FormationSpawnComposite(Xoffset, new[]
            {
                   MinerFromTopFormation.CreateFormation(options,config),
                   Sweeping2Cannon4TurretsOnRightSideHard.CreateFormation(options,config)
                });
        }
    }
}
