using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Services;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Host
{
    /// <summary>A run's boss level, started from the run map's last point as the map starts it.</summary>
    public class BossLevelTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "boss-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");

        public BossLevelTests()
        {
            Directory.CreateDirectory(_dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dataDir);
        }

        public void Dispose()
        {
            LevelController.NextLevelConfiguration = null;
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _previousDataDir);
            Directory.Delete(_dataDir, true);
        }

        [Fact]
        public void TheFirstRunsBossIsDeployedWithItsNamedBarAndDiesToTheShotsThatHitIt()
        {
            typeof(UnitySceneNavigationService).GetField("_lastScene", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, GameScenes.None);
            InjectionProxyContainer.CurrentContainer = null;
            Program.Start("Levels");
            var run = InjectionProxyContainer.CurrentContainer;
            // With no boss beaten yet, the run's one boss point is the final boss: the first boss type.
            run.GetInstance<LevelManagerViewModel>().StartLevel(run.GetInstance<LevelController>().GraphGenerator.MlEnd);
            Program.Run(600, new List<InputEvent>());

            var level = InjectionProxyContainer.CurrentContainer;
            var state = level.GetInstance<LevelStateController>();
            Assert.Equal(LevelState.Boss, state.CurrentState);
            var boss = level.GetInstance<SpacecraftMapper>().Views.Single(v => v.Key.Type == SpacecraftType.Boss);
            Assert.Equal("Bally", boss.Key.Name);
            var bar = SceneTable.Roots.Where(root => root).Select(root => root.GetComponentInChildren<BossHealthView>()).First(view => view);
            Assert.Equal("BALLY", bar.TextGo.GetComponent<UnityEngine.UI.Text>().text);

            // A player's shot strong enough to end it, fired onto the boss.
            var weapon = Weapon.Clone(level.GetInstance<WeaponController>().GetNewWeapon("W.A.S.P."));
            weapon.Projectile.Damage = boss.Key.Health;
            var player = level.GetInstance<SpacecraftMapper>().Player;
            level.GetInstance<SpawnController>().SpawnWeapon(weapon, boss.Value.transform.position, Quaternion.identity, player.gameObject, "Player");
            Program.Run(300, new List<InputEvent>());

            Assert.True(boss.Key.Health <= 0f);
            Assert.Equal(LevelState.End, state.CurrentState);
        }
    }
}
