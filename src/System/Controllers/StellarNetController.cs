/*
 * Tracks player progress from the recorded metrics. Boss kills decide which sceneries can be
 * picked and whether another spacecraft may be unlocked. Load applies saved unlocks, and
 * CheckForUnlocks shows messages when endless and lost modes open up. Metrics come from
 * MetricsController and spacecraft lists from SpacecraftController, and each unlock is written to
 * both. Load must run before GetAllUnlockableSpacecrafts, because that method subtracts the
 * collection Load captures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class StellarNetController : IDataController
    {

        #region Fields and properties

        /// <summary>
        /// Spacecraft already unlocked before Load replays the tracked unlocks; it stays null until
        /// Load runs.
        /// </summary>
        private ICollection<Spacecraft> _defaultSpacecrafts;

        public const int NrOfBossDefeatToSilver = 3;
        public const int NrOfBossDefeatToGold = 5;

        private const int DefaultUnlockedSpacecrafts = 2;

        [Inject]
        public List<IFormationFactory> Formations { get; set; }

        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public MetadataController MetadataController { get; set; }

        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        [Inject]
        public IMessageBoxService MessageBoxService { get;set; }

        #endregion

        #region Controller funcitonalities

        /// <summary>
        /// Counts distinct boss types in the kill table, not total kills.
        /// </summary>
        public int GetNrOfTypesBossesDefeated()
        {
            return MetricsController.Metrics.PlayerMetrics.BossKillTable.Keys.Count;
        }

        /// <summary>
        /// Adds up the per-boss kill counts, so two kills of one boss and one of another give 3.
        /// </summary>
        public int GetNrOfBossesDefeats()
        {
            return MetricsController.Metrics.PlayerMetrics.BossKillTable.Values.Sum();
        }

        public bool AreAllBossesDefeated()
        {
            return GetNrOfTypesBossesDefeated() == 8;
        }

        public SceneryType GetRandomUnlockedScenary()
        {
            var nrOfBossesDefeated = GetNrOfTypesBossesDefeated();
            var sceneryType = SceneryType.Spacestation;

            // With zero or one boss type defeated the result stays Spacestation. Otherwise the
            // upper bound grows with the defeated types (3 types give 4) and stops at 9 from 8
            // types on.
            if (nrOfBossesDefeated > 1)
            {
                var range = Math.Min(nrOfBossesDefeated + 1, 9);
                var randomValue = RandomHelpers.Range(1, range);
                sceneryType = ScenaryHelpers.ToScenery(randomValue);
            }

            return sceneryType;
        }

        public bool CanUnlockShip()
        {
            // One more than the total defeats is compared with the playable ships beyond the two
            // defaults. For example, 2 defeats give 3 and 4 playable ships give 2, so 3 > 2 passes
            // as long as some ship is still marked not playable.
            var nrOfBossesDefeated = GetNrOfBossesDefeats() + 1;
            var unlockedSpacecrafts = SpacecraftController.GetPlayableSpacecrafts().Count(s => s.NotPlayable == false) - DefaultUnlockedSpacecrafts;

            return nrOfBossesDefeated > unlockedSpacecrafts && IsSpacecraftAvailableForUnlock();
        }

        public bool IsGoldSpacecraftsUnlocked()
        {
            return MetricsController.Metrics.OptionsData.IsGoldDlcUnlocked;
        }

        public Spacecraft GetNextSpacecraftToUnlock()
        {
            var spacecrafts = SpacecraftController.GetPlayableSpacecrafts();
            var unlockedSpacecrafts = SpacecraftController.GetUnlockedSpacecrafts();
            // Looks for the ship whose UnlockOrder comes right after the current unlocked count;
            // with 3 unlocked it looks for order 4, and it returns null when no ship matches.
            var nextUnlock = unlockedSpacecrafts.Count + 1;

            return spacecrafts.FirstOrDefault(f => f.UnlockOrder == nextUnlock);
        }

        public ICollection<Spacecraft> GetBosses()
        {
            // Keeps only the boss formation factories, sorts them by MinLevel, and turns each into
            // a Spacecraft that carries just its id and display name.
            return Formations.Where(f => f is IBossFormationFactory).Cast<IBossFormationFactory>().OrderBy(b => b.MinLevel).Select(f => new Spacecraft
            {
                Name = f.BossId,
                DisplayName = f.BossName
            }).ToList();
        }

        public bool IsSpacecraftAvailableForUnlock()
        {
            return SpacecraftController.GetPlayableSpacecrafts().Count(s => s.NotPlayable) > 0;
        }

        public ICollection<Spacecraft> GetAllUnlockableSpacecrafts()
        {
            // Except throws if _defaultSpacecrafts is still null, so Load must have run first;
            // Except also drops duplicate entries.
            return SpacecraftController.GetPlayableSpacecrafts()
                .Except(_defaultSpacecrafts)
                .Except(SpacecraftController.GetDlcSpacecrafts())
                .Except(SpacecraftController.GetLostSpacecrafts())
                .ToList();
        }

        public int NumberOfKillsNeededToUnlock(Spacecraft spacecraft, int numberOfShipsInWave)
        {
            //get min and max rams
            var minRam = MetadataController.SpacecraftController.GetPlayableSpacecrafts().Min(s => s.Ram);
            var maxRam = MetadataController.SpacecraftController.GetPlayableSpacecrafts().Max(s => s.Ram);

            //calc m and c
            float m = 10 / (float)(maxRam - minRam);
            float c = 70 - m * maxRam; //c = y - mx

            //calc new min damage
            float minDamageToKill = m * spacecraft.Ram + c;

            // Rounds up, so any fraction of a ship counts as a whole kill.
            return Mathf.CeilToInt(numberOfShipsInWave * minDamageToKill / 100f);
        }

        #endregion

        #region Implementation of IDataController

        public void Load()
        {
            //Default unlocked spacecrafts
            _defaultSpacecrafts = SpacecraftController.GetUnlockedSpacecrafts();

            //Unlock tracked spacecrafts
            foreach (var spacecraftName in MetricsController.Metrics.PlayerMetrics.UnlockedSpacecrafts)
            {
                SpacecraftController.Unlock(spacecraftName);
            }
        }

        public void Save()
        {
            
        }

        #endregion

        #region Unlocking

        public void UnlockSpacecraft(string name)
        {
            if(string.IsNullOrEmpty(name)) return;

            SpacecraftController.Unlock(name);
            // Storing the name in the player metrics lets Load unlock it again on the next start.
            MetricsController.Metrics.PlayerMetrics.Unlock(name);

            Log.Instance.SpacecraftUnlocked(name);
        }

        public bool IsExtraSpacecraftsDlcAvailable()
        {
            return MetricsController.Metrics.OptionsData.IsExtraSpacecraftsDlcUnlocked;
        }

        public bool CanUnlockLostMole()
        {
            var optionsData = MetricsController.Metrics.OptionsData;
            // All three options flags must be set at once.
            return optionsData.IsExtraSpacecraftsDlcUnlocked && optionsData.IsGoldDlcUnlocked && optionsData.IsOstUnlocked;
        }

        public bool CanUnlockLostStag()
        {
            return MetricsController.Metrics.GameMetrics.TimeInGame >= TimeSpan.FromHours(50);
        }

        public bool CanUnlockLostEagle()
        {
            return MetricsController.Metrics.PlayerMetrics.MaxWave >= 50;
        }

        public void CheckForUnlocks()
        {
            var metrics = MetricsController.Metrics;

            //check if we should unlock endless mode
            var optionsData = metrics.OptionsData;
            var nrOfTypesBossesDefeated = GetNrOfTypesBossesDefeated();
            // The IsEndlessUnlocked flag stops the message from repeating once any boss type has
            // been defeated.
            if (nrOfTypesBossesDefeated != 0 && !optionsData.IsEndlessUnlocked)
            {
                MessageBoxService.Show(ResourceManager.GetString("EndlessMode"), ResourceManager.GetString("EndlessModeUnlockDesc"), 5f);
                optionsData.IsEndlessUnlocked = true;
            }


            // Uses the same count of 8 as AreAllBossesDefeated. Both checks can fire in one call
            // and show two messages when no endless flag was set yet.
            if (nrOfTypesBossesDefeated == 8 && !optionsData.IsLostFormationsUnlocked)
            {
                optionsData.IsLostFormationsUnlocked = true;
                MessageBoxService.Show(ResourceManager.GetString("LostMode"), ResourceManager.GetString("LostModeUnlock"), 5f);
            }
        }

        #endregion
    }
}
