/*
 * Shows either the consumables or the perks list in a StellarNet panel, chosen by ShowConsumables.
 * DoStart picks the matching item list and progress value, writes the seen and used counts, then
 * builds a list view and a scroll component on ListContainer. It sets the element reference, size
 * and scroll viewport directly rather than through the ListView helpers. Selected and Deselected
 * attach and detach the vertical key bindings.
 */
namespace Assets.Scripts.Scenes.StellarNet.Views
{
    using global::System.Linq;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.StellarNet.Controls;
    using Assets.Scripts.Scenes.StellarNet.Models;
    using Assets.Scripts.Scenes.StellarNet.ViewModels;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Storage;
    using UnityEngine;
    using UnityEngine.UI;

    public class FeatureListItemTemplate : StellarNetItem
    {
        /// <summary>
        /// Set in the inspector: true picks consumables and false picks perks, for both the item
        /// list and the progress value.
        /// </summary>
        public bool ShowConsumables;

        #region Inject

        [Inject]
        public StellarNetFeatureViewModel StellarNetFeatureViewModel { get; set; }

        [Inject]
        public StellarNetProgressViewModel StellarNetProgressViewModel { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        #endregion

        private StellarNetFeatureListView _listView;

        public GameObject SelectedElementReference;
        public GameObject ListContainer;
        public Text SeenText;
        public Text UsedText;

        public override void DoStart()
        {
            var itemList = ShowConsumables
                ? StellarNetFeatureViewModel.Consumables
                : StellarNetFeatureViewModel.Perks;
            var completedList = ShowConsumables
                ? StellarNetProgressViewModel.Consumables
                : StellarNetProgressViewModel.Perks;

            // Counts render as "x/total": with 10 features of which 4 are seen, the text is
            // "4/10". A feature counts as used once Usages is above zero, however large it is.
            SeenText.text = $"{itemList.Where(f => f.Seen).Count()}/{itemList.Count}";
            UsedText.text = $"{itemList.Where(f => f.Usages > 0).Count()}/{itemList.Count}";
            CompletedPercentage.UpdateValue(completedList);

            _listView = ListContainer.AddComponent<StellarNetFeatureListView>();
            _listView.Items = itemList;
            _listView.Panel = new LockedStackPanel();
            _listView.ItemCreator = _ => Instantiate(
                AssetBundleManager.Instance.LoadUiPrefab("Ui/StellarNet/SNFeature"));
            // The reference element gives the size of each entry and is then hidden, so only the
            // created entries are shown.
            _listView.ElementRef = SelectedElementReference;
            _listView.ElementSize = SelectedElementReference.GetComponent<RectTransform>().sizeDelta;

            SelectedElementReference.SetActive(false);
            _listView.SelectionChanged += (s, a) =>
            {
                if (IsSelected)
                    AudioService.PlayUiSound(UiSound.Selected);
            };

            var scroll = ListContainer.AddComponent<StellarNetFeatureScroll>();
            scroll.enabled = true;
            scroll.ListView = _listView;
            // Only the container's height goes into the viewport; the width component is 0.
            scroll.ViewPort = new Vector2(
                0f, ListContainer.GetComponent<RectTransform>().sizeDelta.y);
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
