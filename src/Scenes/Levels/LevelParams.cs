/*
 * Binds the LevelConfiguration for the level scene: the one LevelController prepared for the next
 * level, or a default when none is set. The binding is by value, so every later injection gets
 * this same instance.
 */
using System;
using Assets.Scripts.System.Components;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using strange.extensions.injector.api;

namespace Assets.Scripts.Scenes.Levels
{
    public class LevelParams
    {
        public static void InitLevelConfiguration(ICrossContextInjectionBinder injectionBinder)
        {
            var levelConfiguration = LevelController.NextLevelConfiguration;
            if (levelConfiguration == null)
            {
                // The default asks for at least 4 ships on screen and a zero maximum gap between
                // waves, and it resolves its components from the binder.
                levelConfiguration = new LevelConfiguration
                {
                    WaveConfiguration = new WaveConfiguration
                    {
                        MinimumShipsOnScreen = 4,
                        MaximumTimeBetweenWaves = TimeSpan.FromSeconds(0)
                    },
                    Components = injectionBinder.GetInstance<LevelComponentCollection>()
                };
            }
            injectionBinder.Bind<LevelConfiguration>().ToValue(levelConfiguration);
        }
    }
}
