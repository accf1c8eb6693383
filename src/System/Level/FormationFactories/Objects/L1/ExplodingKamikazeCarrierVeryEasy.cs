/*
 * Configures an exploding kamikaze carrier holding five kamikazes that spawns from the wide right
 * side.
 */
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class ExplodingKamikazeCarrierVeryEasy : KamikazeExplodingCarrierBase
    {
        public ExplodingKamikazeCarrierVeryEasy()
        : base(
            1, 
            new KamikazeCarrierConfig
            {
                NumberOfKamikazesInCarrier = 5,
                SpawningArea = new[] { SpawningAreas.WideRightSide }
            })
        {
            // Runs after the base constructor, so LevelOneFiringConfig replaces whatever firing
            // setup the base put on Configuration.
            Configuration.EnemyFiringConfiguration =
                Model.FormationConfiguration.LevelOneFiringConfig;
        }
    }
}
