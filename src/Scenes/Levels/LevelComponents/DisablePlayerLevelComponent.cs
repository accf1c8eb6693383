/*
 * When the level reaches End, turns off player input and disables every 2D collider on the
 * player's spacecraft view, so the ship stops taking part in collisions.
 */
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    class DisablePlayerLevelComponent : ILevelComponent
    {
        [Inject]
        public IInputManager InputManager { get; set; }
        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.End)
            {
                InputManager.IsEnabled = false;
                var spacecraftView = SpacecraftMapper.Player;
                // Unity object truthiness skips the loop when no player view is mapped or the view
                // has already been destroyed.
                if (spacecraftView)
                {
                    foreach (var col2D in spacecraftView.GetComponents<UnityEngine.Collider2D>())
                    {
                        col2D.enabled = false;
                    }
                }
            }
        }
    }
}
