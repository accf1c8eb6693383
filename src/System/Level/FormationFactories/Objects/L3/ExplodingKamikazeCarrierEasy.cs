/*
 * Configures an easy level-3 carrier holding 10 kamikazes that can appear from the wide right or
 * wide left side, using the exploding-carrier base.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class ExplodingKamikazeCarrierEasy : KamikazeExplodingCarrierBase
    {
        public ExplodingKamikazeCarrierEasy() : base(
            3, 
            new KamikazeCarrierConfig
            {
                NumberOfKamikazesInCarrier = 10,
                SpawningArea = new[] { SpawningAreas.WideRightSide, SpawningAreas.WideLeftSide }
            })
        {
            // This changes the Configuration that the base constructor left behind. If that
            // Configuration were null, this line would throw NullReferenceException.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig;
        }
    }
}
