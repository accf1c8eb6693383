/*
 * Runs the ship-unlock challenge on levels flagged IsShipUnlock. At Start it picks a target
 * spacecraft and counts matching Classic enemies across all waves to get the kill goal from
 * StellarNetController. It then spawns a kill-counter bar and subscribes to WaveController's
 * destroy event. Each player kill of the target ticks the bar and the counter down. Reaching zero
 * unsubscribes and either unlocks the ship or, when the target is the player's own ship, grants
 * the gold version.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class SpacecraftFactoryLevelComponent : ILevelComponent
    {
        [Inject]
        public InjectionProxy<SpawnController> SpawnController { get; set; }
        [Inject]
        public InjectionProxy<WaveController> WaveController { get; set; }
        [Inject]
        public StellarNetController StellarNetController { get; set; }
        [Inject]
        public IMessageBoxService MessageBoxService { get; set; }
        [Inject]
        public PlayerController PlayerController { get; set; }
        private SpacecraftFactoryHealthView _healthView;
        /// <summary>
        /// Kills still required; PlayerDestroyedSpacecraft counts it down and acts when it reaches
        /// exactly zero.
        /// </summary>
        private int _neededKills;
        private Spacecraft _spacecraft;

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Start)
            {
                var startLevelData = (StartLevelData)data;
                if (startLevelData.Configuration.LevelDetails.IsShipUnlock)
                {
                    WaveController.Proxy.PlayerDestroyedSpacecraft += PlayerDestroyedSpacecraft;

                    // When nothing is left to unlock, the target falls back to the player's
                    // current ship, which later leads to the gold reward rather than an unlock.
                    _spacecraft = StellarNetController.GetNextSpacecraftToUnlock();
                    if (_spacecraft == null)
                    {
                        _spacecraft = PlayerController.Spacecraft;
                    }

                    var spacecrafts = new List<Spacecraft>();
                    foreach (var waveFormationSpawner in startLevelData.Configuration.WaveConfiguration.Waves)
                    {
                        // Only Classic enemies whose name equals the target's are counted, and
                        // entries without an enemy configuration are skipped. Example: two waves
                        // holding 3 and 2 such ships give a total of 5.
                        spacecrafts.AddRange(
                            waveFormationSpawner.GetSpacecrafts().Where(s =>
                                            s.EnemyConfiguration != null &&
                                            s.EnemyConfiguration.SubModel == EnemySubModel.Classic &&
                                            s.Name == _spacecraft.Name
                                        )
                                    );
                    }
                    var total = spacecrafts.Count;
                    _neededKills = StellarNetController.NumberOfKillsNeededToUnlock(_spacecraft, total);
                    _healthView = SpawnController.Proxy.SpawnSpacecraftFactoryHealthBar(UnityEngine.Vector3.zero, _spacecraft.Name, _neededKills);
                }
            }
            if (state == LevelState.End)
            {
                // Runs on every level, including ones without the unlock challenge; removing a
                // handler that was never added does nothing for a C# event.
                CleanEvent();
            }
        }

        private void CleanEvent()
        {
            WaveController.Proxy.PlayerDestroyedSpacecraft -= PlayerDestroyedSpacecraft;
        }

        private void PlayerDestroyedSpacecraft(Spacecraft spacecraft)
        {
            // Matching is by name only, so any destroyed spacecraft with the target's name counts
            // toward the goal.
            if (spacecraft.Name != _spacecraft.Name)
            {
                return;
            }
            _healthView.OnKill();
            _neededKills--;
            if (_neededKills == 0)
            {
                CleanEvent();
                if (_spacecraft.Name != PlayerController.Spacecraft.Name)
                {
                    StellarNetController.UnlockSpacecraft(_spacecraft.Name);
                    MessageBoxService.Show(MenuStringResources.SpacecraftUnlockedTitle, string.Format(MenuStringResources.SpacecraftUnlockedFormat, _spacecraft.Name), 5f);
                }
                else
                {
                    PlayerController.SetGoldSpacecraft();
                }
            }
        }
    }
}
