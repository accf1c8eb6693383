/*
 * Chooses which end-of-level scene to show when a run completes, the player dies, a level ends or
 * an endless game ends. If missions were completed, it first shows the mission rewards scene and
 * stores the real target. ResumeNextScene opens that target after unloading the rewards scene.
 */
using System.Linq;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.System.ViewModels
{
    public class LevelEndViewModel
    {
        [Inject]
        public MissionController MissionController { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        private GameScenes _nextScene;

        public void RunCompleted()
        {
            ShowMissionCompleteScene(GameScenes.RunCompleted);
            AudioService.PlaySfxWithoutBackgroundMusic(MiscSound.LevelComplete);
        }

        public void LevelEnded()
        {
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.LevelEnd);
        }

        public void PlayerDied()
        {
            ShowMissionCompleteScene(GameScenes.GameOver);
            AudioService.PlaySfxWithoutBackgroundMusic(MiscSound.GameOver);
        }

        /// <summary>
        /// Without a stored target, as when no rewards screen came first, it navigates to the main
        /// menu and then throws InvalidOperationException.
        /// </summary>
        public void ResumeNextScene()
        {
            if (_nextScene == GameScenes.None)
            {
                UnitySceneNavigationService.NavigateToScene(GameScenes.MainMenu);
                throw new global::System.InvalidOperationException("No SCENE AVAILABLE");
            }

            UnitySceneNavigationService.UnloadScene(GameScenes.MissionRewards);
            UnitySceneNavigationService.NavigateToAdditiveScene(_nextScene);
        }

        /// <summary>
        /// Clears the stored target first, so a direct navigation leaves nothing for
        /// ResumeNextScene to resume.
        /// </summary>
        private void ShowMissionCompleteScene(GameScenes nextScene)
        {
            _nextScene = GameScenes.None;
            if (MissionController.GetCompletedMissions().Count() == 0)
            {
                UnitySceneNavigationService.NavigateToAdditiveScene(nextScene);
                return;
            }
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.MissionRewards);
            _nextScene = nextScene;
        }

        public void EndlessEnded()
        {
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.EndlessGameOver);
        }
    }
}
