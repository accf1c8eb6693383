/*
 * Offers perks after a level and applies the one the player picks. Options depend on PreviousLevel
 * in LevelManagerViewModel, so a level must have been started first. The last offered set is kept
 * so PerkSelected can log it with the choice, then the game returns to the Nightmare scene.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.System.ViewModels
{
    public class PerkSelectionViewModel : ObservableObject
    {
        private IEnumerable<IPerk> _latestOptions;
        /// <summary>
        /// Base number of perks offered; PerkContainer.PerkCountIncrement is added to it.
        /// </summary>
        private int _perkChoiceCount = 3;

        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }
        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public PerkContainer PerkContainer { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public IEnumerable<IPerk> GetPerksForSelection()
        {
            // A ship-unlock level played by a gold player gives factory boost perks. Otherwise the
            // count is the base plus the increment, e.g. 3 + 1 = 4 perks for the level's number.
            if (this.LevelManagerViewModel.PreviousLevel.Item.IsShipUnlock && PlayerController.IsGold)
            {
                _latestOptions = PerkController.GetFactoryBostPerks();
            }
            else
            {
                _latestOptions = PerkController.GetLevelPerks(this.LevelManagerViewModel.PreviousLevel.Level, _perkChoiceCount + PerkContainer.PerkCountIncrement).ToList();
            }

            return _latestOptions;
        }

        public void PerkSelected(IPerk perk)
        {
            PerkController.ActivatePerk(perk);

            Log.Instance.PerkSelected(_latestOptions, perk);

            // Unique sounds are cleaned up before the scene changes.
            this.AudioService.CleanupUnique();
            UnitySceneNavigationService.NavigateToScene(GameScenes.Nightmare);
        }
    }
}
