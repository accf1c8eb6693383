/*
 * When the level enters the Boss state, starts boss music chosen by the first boss's name and
 * spawns one health bar at the origin for all of the wave's bosses.
 */
using System.Linq;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class BossLevelComponent : ILevelComponent
    {
        [Inject]
        public InjectionProxy<SpawnController> SpawnController { get; set; }
        [Inject]
        public IAudioService AudioService { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Boss)
            {
                var bossData = (BossLevelData)data;
                // First() below throws if the wave returns no bosses, so the Boss state needs at
                // least one.
                var bosses = bossData.Wave.GetBosses();
                AudioService.PlayBossMusic(bosses.First().Name);
                SpawnController.Proxy.SpawnBossHealthBar(UnityEngine.Vector3.zero, bosses);
            }
        }
    }
}
