/*
 * Builds the boss tab of a StellarNet panel. DoStart adds a list view to ListParent, fills it with
 * the boss view model's data and scrolling, hooks a selection sound, and writes the fight, win and
 * completion values. Selected and Deselected attach and detach the vertical input axis on that
 * list, so vertical input reaches it while this panel is selected.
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
    using UnityEngine.UI;

    public class BossListItemTemplate : StellarNetItem
    {
        #region Inject

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public StellarNetBossViewModel StellarNetBossViewModel { get; set; }

        #endregion

        public GameObject ListParent;
        public GameObject ReferenceObj;

        private StellarNetBossListView _listView;

        public Text Fights;
        public Text Wins;

        public override void DoStart()
        {
            base.DoStart();

            // The list view is created here at runtime, so Selected and Deselected depend on
            // DoStart having run first.
            _listView = ListParent.AddComponent<StellarNetBossListView>();
            _listView.Items = StellarNetBossViewModel.BossData;
            _listView.Panel = new LockedStackPanel();
            // Each entry gets a fresh instance of the boss prefab; the lambda ignores its
            // argument.
            _listView.ItemCreator = _ => Instantiate(
                AssetBundleManager.Instance.LoadUiPrefab("Ui/StellarNet/SNBoss"));

            ListView.SetReferenceElement(_listView, ReferenceObj);
            ListView.AddScroll<BossInfo, StellarNetBossScroll>(_listView);

            _listView.SelectionChanged += (s, a) =>
            {
                // The sound plays only while this panel is the selected one, so selection changes
                // made while it is inactive stay silent.
                if (IsSelected)
                    AudioService.PlayUiSound(UiSound.Selected);
            };

            Fights.text = StellarNetBossViewModel.TotalFights.ToString();
            Wins.text = StellarNetBossViewModel.TotalWins.ToString();
            CompletedPercentage.UpdateValue(StellarNetProgressViewModel.Bosses);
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
