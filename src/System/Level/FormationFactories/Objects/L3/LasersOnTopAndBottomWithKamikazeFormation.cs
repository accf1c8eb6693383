/*
 * Adds a kamikaze wave to the lasers-on-top-and-bottom base. CreateFormation combines the injected
 * MicroOnlyKamikazesFormationQuiteFew spawner with the base's own spawner in a
 * FormationSpawnComposite, passing the same options and config to each.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LasersOnTopAndBottomWithKamikazeFormation : LasersOnTopAndBottomFormationBase
    {
        public LasersOnTopAndBottomWithKamikazeFormation() : base(3)
        {
        }
        [Inject]
        public MicroOnlyKamikazesFormationQuiteFew MicroOnlyKamikazesFormationQuiteFew { get; set; }
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The kamikaze spawner is listed before the base spawner. The injected factory must be
            // set before this line runs.
            return new FormationSpawnComposite(1f, new[]
            {
                MicroOnlyKamikazesFormationQuiteFew.CreateFormation(options,config),
                base.CreateFormation(options,config)
            });
        }
    }
}
