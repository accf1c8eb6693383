using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// A row of laser turrets along the top edge from the right, then a row along the bottom edge
    /// from the left, a second apart. Subclasses add their own waves to it.
    /// </summary>
    public abstract class LasersOnTopAndBottomFormationBase : FormationFactoryBase<FormationConfiguration>
    {
        protected LasersOnTopAndBottomFormationBase(int minLevel) : base(minLevel)
        {
        }

        [Inject]
        public HorizontalLaser3ElementsTopRightFormation HorizontalLaser3ElementsTopRightFormation { get; set; }

        [Inject]
        public HorizontalLaser3ElementsBottomLeftFormation HorizontalLaser3ElementsBottomLeftFormation { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new FormationSpawnComposite(1f, new[]
            {
                HorizontalLaser3ElementsTopRightFormation.CreateFormation(options, config),
                HorizontalLaser3ElementsBottomLeftFormation.CreateFormation(options, config)
            });
        }
    }
}
