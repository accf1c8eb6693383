/*
 * Routes each damage report by its target: a hit on the level's player spacecraft goes to the
 * player damage signal, and a hit on any other craft goes to the enemy damage signal.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class SpacecraftTookDamageSignal : IoSignal<DamageInfo>
    {
        [Inject]
        public PlayerTookDamageSignal PlayerTookDamageSignal { get; set; }

        [Inject]
        public EnemyTookDamageSignal EnemyTookDamageSignal { get; set; }

        [Inject]
        public InjectionProxy<LevelConfiguration> LevelConfiguration { get; set; }

        public SpacecraftTookDamageSignal()
        {
        }

        protected override void DoDispatch(DamageInfo damageInfo)
        {
            // Any target that is not the proxy's current player craft takes the enemy path.
            if(damageInfo.Target == LevelConfiguration.Proxy.PlayerSpacecraft)
                PlayerTookDamageSignal.Dispatch(damageInfo);
            else
                EnemyTookDamageSignal.Dispatch(damageInfo, true);
        }
    }
}
