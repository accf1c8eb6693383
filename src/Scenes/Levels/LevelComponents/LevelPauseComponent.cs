/*
 * On Pause, stops game time and loads the pause menu additively. On Resume or Quit, restarts time
 * and unloads that menu, so time is not left stopped when the player quits.
 */
using Assets.Scripts.System;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class LevelPauseComponent : ILevelComponent
    {
        [Inject]
        public TimeController TimeController { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Pause)
            {
                TimeController.Pause();
                UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.PauseMenu);
            }
            else if (state == LevelState.Resume || state == LevelState.Quit)
            {
                TimeController.Resume();
                UnitySceneNavigationService.UnloadScene(GameScenes.PauseMenu);
            }
        }
    }
}
