/*
 * Signal with no payload whose dispatch tells the level state controller, resolved through its
 * proxy at dispatch time, that the player was killed.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class PlayerDiedSignal : IoSignal
    {
        [Inject]
        public InjectionProxy<LevelStateController> LevelStateController { get; set; }

        protected override void DoDispatch()
        {
            LevelStateController.Proxy.PlayerKilled();
        }
    }
}
