/*
 * Builds the mission tab of a StellarNet panel. DoStart adds a list view to ListParent, feeds it
 * the view model's missions, adds scrolling and a selection sound, and writes the mission counters
 * and the completion value. Selected and Deselected attach and detach the vertical input axis on
 * that list.
 */
namespace Assets.Scripts.Scenes.StellarNet.Views
{
    using Assets.Scripts.IOToolkit.Resources;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.StellarNet.Controls;
    using Assets.Scripts.Scenes.StellarNet.Models;
    using Assets.Scripts.Scenes.StellarNet.ViewModels;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Storage;
    using UnityEngine;
    using UnityEngine.UI;

    public class MissionListItemTemplate : StellarNetItem
    {
        #region Inject

        [Inject]
        public StellarNetMissionViewModel ViewModel { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        #endregion

        public Text CompletedMissions;
        public Text UniqueComplete;

        public GameObject ListParent;
        public GameObject ReferenceObj;
        private StellarNetMissionListView _listView;

        public override void DoStart()
        {
            base.DoStart();
            _listView = ListParent.AddComponent<StellarNetMissionListView>();
            _listView.Items = ViewModel.Missions;
            _listView.Panel = new LockedStackPanel();
            // Each entry is a new instance of the mission prefab, whatever item it is created for.
            _listView.ItemCreator = _ => Instantiate(
                AssetBundleManager.Instance.LoadUiPrefab("Ui/StellarNet/SNMission"));

            ListView.SetReferenceElement(_listView, ReferenceObj);
            ListView.AddScroll<MissionInfo, StellarNetMissionScroll>(_listView);

            _listView.SelectionChanged += (s, a) =>
            {
                // The sound plays only while this panel itself is selected.
                if (IsSelected)
                    AudioService.PlayUiSound(UiSound.Selected);
            };

            // The field named UniqueComplete gets CompletedMissions over TotalMissions, so 3 of 12
            // gives "3/12". The field named CompletedMissions gets the different value
            // TotalCompleteMissions, so check both when editing either one.
            UniqueComplete.text = string.Format("{0}/{1}",
                ViewModel.CompletedMissions, ViewModel.TotalMissions);

            CompletedMissions.text = ViewModel.TotalCompleteMissions.ToString();
            CompletedPercentage.UpdateValue(StellarNetProgressViewModel.Missions);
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
