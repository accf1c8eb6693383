/*
 * On level Start, opens the Consumables scene additively, but only when the player has at least
 * one unlocked consumable; every other state is ignored.
 */
using Assets.Scripts.System;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class ConsumablesLevelComponent : ILevelComponent
    {
        [Inject]
        public ConsumableController ConsumableController { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Start)
            {
                // With an empty unlocked list, the scene is never loaded.
                if (ConsumableController.UnlockedConsumables.Count != 0)
                {
                    UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.Consumables);
                }
            }
        }
    }
}
