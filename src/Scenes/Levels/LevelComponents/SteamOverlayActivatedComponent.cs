/*
 * Pauses the level when the Steam overlay opens. The overlay callback is registered at Start only
 * if Steam is initialized, and it is unregistered at Cleanup.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;
using Steamworks;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class SteamOverlayActivatedComponent : ILevelComponent
    {
        [Inject]
        public InjectionProxy<LevelStateController> LevelStateController { get; set; }
        private Callback<GameOverlayActivated_t> _gameOverlayActivated;

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (SteamManager.Initialized && state == LevelState.Start)
            {
                _gameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
            }
            // The null check covers runs where Steam was not initialized and no callback was
            // created.
            if (state == LevelState.Cleanup && _gameOverlayActivated != null)
            {
                _gameOverlayActivated.Unregister();
            }
        }

        private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
        {
            var controller = LevelStateController.Proxy;
            // m_bActive is nonzero when the overlay opens. No pause is reported if the level is
            // already paused, ending or cleaning up, or if the player is dead.
            if (pCallback.m_bActive != 0 &&
                controller.CurrentState != LevelState.Pause &&
                controller.CurrentState != LevelState.Cleanup &&
                controller.CurrentState != LevelState.End &&
                controller.CurrentState != LevelState.PlayerDead)
            {
                controller.ReportGamePause();
            }
        }
    }
}
