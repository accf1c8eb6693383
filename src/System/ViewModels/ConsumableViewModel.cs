/*
 * Backs the consumable selector. It tracks the currently selected unlocked consumable, lets the
 * player cycle through the unlocked list in either direction, activates the selection and turns
 * each enemy kill into consumable points. RegisterEvents subscribes to kill events and picks the
 * first unlocked consumable, so it needs the injected wave controller available and should be
 * paired with UnregisterEvents.
 */
using System.Linq;
using UnityEngine;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;

namespace Assets.Scripts.System.ViewModels
{
    public class ConsumableViewModel : ObservableObject
    {
        [Inject]
        public EnemyPointsController EnemyPointsController { get; set; }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        [Inject]
        public PerkContainer PerkContainer { get; set; }

        [Inject]
        public InjectionProxy<LevelStateController> LevelStateController { get; set; }

        [Inject]
        public InjectionProxy<WaveController> WaveController { get; set; }

        public void SelectCurrentConsumable()
        {
            CurrentConsumable = ConsumableController.UnlockedConsumables.FirstOrDefault();
        }

        public void CycleRight()
        {
            GetNextConsumable(1);
        }

        public void CycleLeft()
        {
            GetNextConsumable(-1);
        }

        /// <summary>
        /// Wraps in both directions: with 3 unlocked items, index 2 plus 1 gives 3 % 3 = 0, and
        /// index 0 minus 1 gives -1, which is replaced by 2. Does nothing when nothing is selected,
        /// and clears the selection once the list is empty.
        /// </summary>
        private void GetNextConsumable(int offset)
        {
            if (CurrentConsumable == null) return;

            if (ConsumableController.UnlockedConsumables.Count == 0)
            {
                CurrentConsumable = null;
                return;
            }

            var index = ConsumableController.UnlockedConsumables.IndexOf(CurrentConsumable);

            index += offset;

            if (index < 0)
            {
                index = ConsumableController.UnlockedConsumables.Count - 1;
            }
            CurrentConsumable =
                ConsumableController.UnlockedConsumables.ElementAt(index % ConsumableController.UnlockedConsumables.Count);
        }

        /// <summary>
        /// After a successful activation that used up the last charge (ActiveCount 0 or below), the
        /// selection moves right to the next unlocked item.
        /// </summary>
        public bool Activate()
        {
            var couldBeActivated = ConsumableController.Activate(CurrentConsumable);

            if (couldBeActivated && CurrentConsumable.ActiveCount <=0){
                CycleRight();
            }
            return couldBeActivated;
        }

        /// <summary>
        /// Example: 10 base points with a 0.25 multiplier give 10 * 1.25 = 12.5.
        /// </summary>
        private float GetSpacecraftKillValue(Models.Spacecraft.Spacecraft spacecraft)
        {
            var baseValue = EnemyPointsController.GetSpacecraftKillPoints(spacecraft);

            return baseValue * (1 + PerkContainer.GetConsumablePointsIncreaseMultiplier);
        }

        public const string PointsEarnedPropertyName = "PointsEarned";
        private float _lastPointsEarned;

        public float LastPointsEarned
        {
            get { return _lastPointsEarned; }
            // Raises the change even when the value is the same, so every kill notifies listeners
            // under the name PointsEarned.
            set
            {
                _lastPointsEarned = value;
                RaisePropertyChanged(PointsEarnedPropertyName);
            }
        }

        public const string CurrentConsumablePropertyName = "CurrentConsumable";
        private IConsumable _currConsumable;

        public IConsumable CurrentConsumable
        {
            get { return _currConsumable; }
            set
            {
                if (_currConsumable == value) return;
                _currConsumable = value;
                RaisePropertyChanged(CurrentConsumablePropertyName);
            }
        }

        public void RegisterEvents()
        {
            WaveController.Proxy.PlayerDestroyedSpacecraft += PlayerDestroyedSpacecraft;
            SelectCurrentConsumable();
        }

        public void UnregisterEvents()
        {
            WaveController.Proxy.PlayerDestroyedSpacecraft -= PlayerDestroyedSpacecraft;
        }

        /// <summary>
        /// Stores the kill value first so the controller is credited with the multiplied points,
        /// then asks the controller to check for a count increment.
        /// </summary>
        private void PlayerDestroyedSpacecraft(Models.Spacecraft.Spacecraft spacecraft)
        {
            LastPointsEarned = GetSpacecraftKillValue(spacecraft);
            ConsumableController.IncrementConsumablesPoints(LastPointsEarned);
            ConsumableController.CheckForCountIncrement();
        }
    }
}
