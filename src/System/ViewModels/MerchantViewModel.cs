/*
 * Runs the merchant screen, where the player swaps one of their unlocked consumables for one of up
 * to two offered ones. Initialize must be called before PickConsumable, because it fills both
 * lists with dummy copies made by FeatureHelpers.AsDummy. A pick is then written back to
 * ConsumableController by matching Ids between the dummies and the controller's real consumables.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.ViewModels
{
    public class MerchantViewModel: ObservableObject
    {
        private List<IFeature> _originalUnlock;

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        public ObservableList<IFeature> UnlockedConsumables { get; private set; }
        /// <summary>
        /// Stays null until Initialize runs.
        /// </summary>
        public ObservableList<IFeature> AvailableConsumables { get; private set; }
        /// <summary>
        /// Index into UnlockedConsumables of the slot to replace; PickConsumable needs it to be in
        /// range.
        /// </summary>
        public int CurrentConsumableIdx { get; set; }
       
        public MerchantViewModel()
        {
            this.UnlockedConsumables = new ObservableList<IFeature>();
        }

        public void Initialize()
        {
            this.UnlockedConsumables.Clear();
            this.UnlockedConsumables.AddRange(ConsumableController.UnlockedConsumables.Select(FeatureHelpers.AsDummy));
            _originalUnlock = this.UnlockedConsumables.ToList();
            // Offers are drawn from consumables not yet unlocked, at most two, each priced as a
            // single unit through ActiveCount 1.
            AvailableConsumables = ConsumableController.Consumables
                .Except(ConsumableController.UnlockedConsumables)
                .Shuffle()
                .Distinct()
                .Take(2)
                .Cast<IFeature>()
                .Select(f =>
                {
                    f = FeatureHelpers.AsDummy(f);
                    f.ActiveCount = 1;
                    return f;
                })
                .ToObservableList();
        }

        public void PickConsumable(IFeature selectedItem)
        {
            // The list is cleared and refilled from a changed copy rather than edited in place.
            var items = this.UnlockedConsumables.ToArray();
            var old = items[this.CurrentConsumableIdx];
            this.UnlockedConsumables.Clear();

            this.AvailableConsumables.Remove(selectedItem);
            // The swapped-out consumable returns to the offers, so the offer list keeps its size.
            this.AvailableConsumables.Add(old);

            items[this.CurrentConsumableIdx] = selectedItem;

            this.UnlockedConsumables.AddRange(items);

            this.RegisterConsumablePick(old, selectedItem);
        }

        private void RegisterConsumablePick(IFeature oldConsumable, IFeature newConsumable)
        {
            // First throws if no unlocked consumable has the old Id.
            ConsumableController.LockConsumable(ConsumableController.UnlockedConsumables.First(c => c.Id == oldConsumable.Id));
            var source = ConsumableController.Consumables.First(c => c.Id == newConsumable.Id);
            // Unlock is called once per unit; an offer from Initialize has ActiveCount 1, so it is
            // unlocked once.
            for (var i = 0; i < newConsumable.ActiveCount; i++)
            {
                ConsumableController.Unlock(source);
            }
        }
    }
}
