using System.Reflection;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.Unity.Services;
using Host;

namespace Tests.Host
{
    internal static class FreshStart
    {
        /// <summary>Starts the scene as the host does, in what is a new process to the game: its statics start unset.</summary>
        public static void Start(string scene)
        {
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            LevelController.NextLevelConfiguration = null;
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start(scene);
        }
    }
}
