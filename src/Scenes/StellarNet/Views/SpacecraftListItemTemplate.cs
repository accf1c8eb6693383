/*
 * Builds the spacecraft tab of a StellarNet panel. DoStart adds a list view to ListParent, fills
 * it with the view model's spacecraft, adds scrolling and a selection sound, and shows the
 * completion value. Selected and Deselected attach and detach the vertical input axis on that
 * list.
 */
namespace Assets.Scripts.Scenes.StellarNet.Views
{
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.StellarNet.Controls;
    using Assets.Scripts.Scenes.StellarNet.Models;
    using Assets.Scripts.Scenes.StellarNet.ViewModels;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Storage;
    using UnityEngine;

    public class SpacecraftListItemTemplate : StellarNetItem
    {
        #region Inject

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public StellarNetSpacecraftsViewModel StellarNetSpacecraftsViewModel { get; set; }

        #endregion

        public GameObject ListParent;
        public GameObject ReferenceObj;
        private StellarNetSpacecraftListView _listView;

        public override void DoStart()
        {
            base.DoStart();

            _listView = ListParent.AddComponent<StellarNetSpacecraftListView>();
            _listView.Items = StellarNetSpacecraftsViewModel.Spacecrafts;
            _listView.Panel = new LockedStackPanel();
            // Each entry is a new instance of the spacecraft prefab; the lambda ignores its
            // argument.
            _listView.ItemCreator = _ => Instantiate(
                AssetBundleManager.Instance.LoadUiPrefab("Ui/StellarNet/SNSpacecraft"));

            ListView.SetReferenceElement(_listView, ReferenceObj);
            ListView.AddScroll<SpacecraftInfo, StellarNetSpacecraftScroll>(_listView);

            _listView.SelectionChanged += (s, a) =>
            {
                // The selection sound is skipped while this panel is not selected.
                if (IsSelected)
                    AudioService.PlayUiSound(UiSound.Selected);
            };

            CompletedPercentage.UpdateValue(StellarNetProgressViewModel.Spacecrafts);
        }

        protected override void Selected()
        {
            base.Selected();
            _listView.SetKeyBindings(InputManager.VerticalAxis);
        }

        protected override void Deselected()
        {
            base.Deselected();
            _listView.ClearKeyBindings();
        }
    }
}
