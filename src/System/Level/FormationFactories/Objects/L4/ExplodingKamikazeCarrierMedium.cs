/*
 * Configures KamikazeExplodingCarrierBase with 4 and carriers of 8 kamikazes each. They spawn from
 * the lower right, lower left and wide upper areas.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class ExplodingKamikazeCarrierMedium : KamikazeExplodingCarrierBase
    {

        public ExplodingKamikazeCarrierMedium()
            : base(4, new KamikazeCarrierConfig
            {
                NumberOfKamikazesInCarrier = 8,
                SpawningArea = new[] { SpawningAreas.LowerRightSide,SpawningAreas.LowerLeftSide,SpawningAreas.WideUpperSide }

            })
        {
            // The base constructor has already run here, so this overwrites the firing setting on
            // Configuration with level-two firing.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }
    }
}
