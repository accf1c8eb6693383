/*
 * Adds a debris wave to the lasers-on-top-and-bottom base. CreateFormation wraps the injected
 * DebrisWithRandomPathL3Formation spawner and the base's own laser spawner in one
 * FormationSpawnComposite. Both receive the same options and config.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LasersOnTopAndBottomWithDebrisFormation : LasersOnTopAndBottomFormationBase
    {
        public LasersOnTopAndBottomWithDebrisFormation() : base(3)
        {

        }
        [Inject]
        public DebrisWithRandomPathL3Formation DebrisWithRandomPathL3Formation { get; set; }
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The debris spawner comes first and the base spawner second; the composite gets 1f as
            // its first argument.
            return new FormationSpawnComposite(1f, new[]{DebrisWithRandomPathL3Formation.CreateFormation(options, config) ,
            base.CreateFormation(options,config)});
        }
    }
}
