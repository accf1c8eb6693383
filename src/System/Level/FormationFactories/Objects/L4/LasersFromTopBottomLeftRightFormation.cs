/*
 * Extends the lasers-on-top-and-bottom base with side lasers. CreateFormation nests two
 * composites: an inner one, with first argument 1, holding the bottom-left and top-right vertical
 * laser spawners. That inner composite is placed before the base's own spawner in an outer
 * composite with first argument 0.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class LasersFromTopBottomLeftRightFormation : LasersOnTopAndBottomFormationBase
    {
        public LasersFromTopBottomLeftRightFormation() : base(4)
        {
        }

        [Inject]
        public VerticalLaser2ElementsBottomLeftFormation VerticalLaser2ElementsBottomLeftFormation { get; set; }
        [Inject]
        public VerticalLaser2ElementsTopRightFormation VerticalLaser2ElementsTopRightFormation { get; set; }


        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Children are built in order: bottom-left, top-right, then the base. All three get
            // the same options and config. Both injected factories must be set before this call.
            return new FormationSpawnComposite(0, new[]
            {
                new FormationSpawnComposite(1, new[]
                {
                    VerticalLaser2ElementsBottomLeftFormation.CreateFormation(options,config),
                    VerticalLaser2ElementsTopRightFormation.CreateFormation(options,config)
                }),
                base.CreateFormation(options, config)
            });
        }
    }
}
