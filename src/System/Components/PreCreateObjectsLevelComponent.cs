/*
 * Empties the spawn controller's game-object pool when a level reaches its Cleanup state; the
 * Start state and every other state leave it untouched.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.System.Components
{
    internal class PreCreateObjectsLevelComponent : ILevelComponent
    {
        [Inject]
        public InjectionProxy<SpawnController> SpawnerControllerProxy { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Start)
                return;
            // The pool is reached through the injected proxy only at Cleanup time, so the spawn
            // controller behind it must exist by then.
            if (state == LevelState.Cleanup)
            {
                SpawnerControllerProxy.Proxy.GameObjectController.CleanupPool();
                return;
            }
        }
    }
}
