/*
 * Drives the root StellarNet screen. Awake makes each section's view model load its data and then
 * computes progress from them. Start pairs each header panel with the list at the same index,
 * builds a horizontal list view whose entries are the existing list objects, and switches the
 * active header when selection moves. Pressing back unloads the StellarNet scene.
 */
namespace Assets.Scripts.Scenes.StellarNet.Views
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.StellarNet.Controls;
    using Assets.Scripts.Scenes.StellarNet.ViewModels;
    using Assets.Scripts.System;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.Unity.Helpers;
    using Assets.Scripts.Unity.Services;
    using UnityEngine;

    public class StellarNetItemList : UiViewBase
    {
        public StellarNetItemList() : base(true)
        {
        }

        #region Inject

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public StellarNetFeatureViewModel StellarNetFeatureViewModel { get; set; }

        [Inject]
        public StellarNetProgressViewModel StellarNetProgressViewModel { get; set; }

        [Inject]
        public StellarNetBossViewModel StellarNetBossViewModel { get; set; }

        [Inject]
        public StellarNetSpacecraftsViewModel StellarNetSpacecraftsViewModel { get; set; }

        [Inject]
        public StellarNetOverviewViewModel StellarNetOverviewViewModel { get; set; }

        [Inject]
        public StellarNetAchievementViewModel StellarNetAchievementViewModel { get; set; }

        [Inject]
        public StellarNetMissionViewModel StellarNetMissionViewModel { get; set; }

        #endregion

        public GameObject Headers;
        public GameObject Lists;
        public GameObject RefGo;

        private StellarNetItemListView _listView;
        private HeaderController _headerController;

        /// <summary>
        /// Keyed by list object with its header panel as the value, so a selection event's object
        /// can look up the header to activate.
        /// </summary>
        private readonly Dictionary<GameObject, GameObject> _headerLists = new Dictionary<GameObject, GameObject>();

        protected override void Awake()
        {
            base.Awake();

            StellarNetOverviewViewModel.InitializeOverview();
            StellarNetFeatureViewModel.RefreshFeatures();
            StellarNetBossViewModel.InitializeBossData();
            StellarNetSpacecraftsViewModel.InitializeSpacecraftsInfo();
            StellarNetAchievementViewModel.InitializeAchievements();
            StellarNetMissionViewModel.InitializeMissions();

            // Runs after all six section initializations.
            StellarNetProgressViewModel.CalculateProgress();
        }

        protected override void Start()
        {
            base.Start();
            SetupHeaders();

            _listView = gameObject.AddComponent<StellarNetItemListView>();
            // One placeholder boolean per header/list pair. Only the count matters, because the
            // creator hands out the existing list children.
            _listView.Items = _headerLists.Keys.Select(_ => true).ToList();
            _listView.Panel = new StackPanel { Orientation = ListViewOrientation.Horizontal };
            // Entries are taken from the children already under Lists instead of new prefab
            // instances.
            _listView.ItemCreator = ListView.CreateFromExisting<bool>(Lists.GetChildren());
            _listView.ElementRef = RefGo;
            _listView.ElementSize = RefGo.GetComponent<RectTransform>().sizeDelta;

            RefGo.SetActive(false);
            _listView.SelectionChanged += (s, a) =>
            {
                // a.Object must be one of the dictionary's list objects; a missing key throws
                // KeyNotFoundException.
                _headerController.SetHeaderActive(_headerLists[a.Object]);
                AudioService.PlayUiSound(UiSound.Selected);
            };

            // The horizontal axis is bound once here and is not cleared in this class; the child
            // panels bind the vertical axis when selected.
            _listView.SetKeyBindings(InputManager.HorizontalAxis);
        }

        private void SetupHeaders()
        {
            var panels = Headers.GetChildren();
            var lists = Lists.GetChildren();

            // Pairing follows sibling order and is driven by the header count. Lists needs at
            // least as many children, or ElementAt throws ArgumentOutOfRangeException.
            for (int i = 0; i < panels.Count; i++)
            {
                var panel = panels.ElementAt(i);
                var list = lists.ElementAt(i);
                _headerLists.Add(list, panel);
            }

            _headerController = Headers.GetComponent<HeaderController>();
        }

        protected override void OnBackPressed(BackPressedEventArgs args)
        {
            base.OnBackPressed(args);

            // Closes the StellarNet scene and marks the event handled.
            UnitySceneNavigationService.UnloadScene(GameScenes.StellarNet);
            args.Handled = true;
        }
    }
}
