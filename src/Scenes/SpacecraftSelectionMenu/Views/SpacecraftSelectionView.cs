namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Views
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
    using Assets.Scripts.System;
    using Assets.Scripts.System.Features;
    using Assets.Scripts.System.Features.Consumables;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Storage;
    using Assets.Scripts.System.ViewModels;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The ship selection, also the merchant between levels: pages side by side, moved by the
    /// horizontal keys. The ship page lists the ships; the weapon page lists the slots, and Ok on a
    /// slot lists the weapons to install in it (Ok installs, Cancel goes back); the merchant's page
    /// offers its consumables; the cartridge page lists the profile's cartridges, Ok on one steps
    /// how many of it the run turns on; the confirmation page completes the selection once a weapon
    /// is installed.
    /// </summary>
    public class SpacecraftSelectionView : UiViewBase
    {
        public GameObject SpacecraftPage;
        public GameObject WeaponPage;
        public GameObject ConsumablePage;
        public GameObject CartridgePage;
        public GameObject ConfirmationPage;

        /// <summary>
        /// The ship list's element (a SpacecraftSelectionDataTemplate), the chosen ship drawn with
        /// its selected slot (a SpacecraftSelectionWithSlotsTemplate), and the element of the slot,
        /// weapon and consumable lists, which shows a name.
        /// </summary>
        public GameObject SpacecraftTemplate;
        public GameObject SpacecraftWithSlotsTemplate;
        public GameObject ItemTemplate;

        public PlayerConsumableView ConsumableView;
        public SelectionBackgroundManager Backgrounds;

        #region Dependencies

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        [Inject]
        public MerchantViewModel MerchantViewModel { get; set; }

        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        #endregion

        private ListView<bool> _pages;
        private readonly List<GameObject> _pageObjects = new List<GameObject>();
        private ListView<Spacecraft> _spacecrafts;
        private ListView<Spacecraft> _chosenSpacecraft;
        private ListView<WeaponSlot> _slots;
        private ListView<Weapon> _weapons;
        private ListView<IFeature> _consumables;
        private ListView<CartdridgeInfo> _cartridges;
        private bool _choosingWeapon;
        private bool _paused;

        public SpacecraftSelectionView() : base(true)
        {
        }

        protected override void Start()
        {
            base.Start();
            // The map waits while the selection is open; the confirmation gives it the keys back.
            LevelManagerViewModel.IsGraphViewFocused = false;

            var merchant = SelectionViewModel.IsMerchant;
            if (merchant)
            {
                SelectionViewModel.InitializeMerchant();
                MerchantViewModel.Initialize();
                Backgrounds.SetMerchantBackgrounds();
            }
            else
            {
                SelectionViewModel.Initialize();
                if (SelectionViewModel.IsEndlessMode) Backgrounds.SetEndlessBg();
                else Backgrounds.SetRegularBackgrounds();
            }

            _spacecrafts = SpacecraftPage.AddComponent<ListView<Spacecraft>>();
            _spacecrafts.ReferenceElementAsFactory(SpacecraftTemplate);
            _spacecrafts.Items = SelectionViewModel.AvailableSpacecrafts;
            _spacecrafts.SelectionChanged += (s, a) => SpacecraftSelected(a.Item);

            _chosenSpacecraft = WeaponPage.AddComponent<ListView<Spacecraft>>();
            _chosenSpacecraft.ReferenceElementAsFactory(SpacecraftWithSlotsTemplate);
            Binder.Bind(SelectionViewModel, SelectionViewModel.SpacecraftPropertyName, (SelectionViewModel vm) =>
            {
                _chosenSpacecraft.Items = new List<Spacecraft> { vm.Spacecraft };
            }, true);

            _slots = List(WeaponPage, SelectionViewModel.WeaponSlots, SlotName);
            _slots.SelectionChanged += (s, a) => SelectionViewModel.SelectedSlot = a.Item;
            _weapons = List(WeaponPage, SelectionViewModel.AvailableWeapons, w => w.Name + " " + w.Ram);
            _weapons.SelectionChanged += (s, a) => SelectionViewModel.SelectedWeapon = a.Item;

            var pages = new List<GameObject>();
            if (!merchant)
            {
                pages.Add(SpacecraftPage);
                SpacecraftSelected(_spacecrafts.SelectedItem);
            }
            pages.Add(WeaponPage);
            if (merchant && MerchantViewModel.UnlockedConsumables.Count > 0 && MerchantViewModel.AvailableConsumables.Count > 0)
            {
                _consumables = List(ConsumablePage, MerchantViewModel.AvailableConsumables, c => c.Id);
                pages.Add(ConsumablePage);
            }
            // The profile's cartridges are turned on as a run starts.
            if (!merchant && SelectionViewModel.AvailableCartridges.Count > 0)
            {
                _cartridges = CartridgePage.AddComponent<ListView<CartdridgeInfo>>();
                _cartridges.ItemCreator = _ => Instantiate(AssetBundleManager.Instance.LoadUiPrefab(Paths.PrefabResources.Ui.Cartdridge));
                _cartridges.Items = SelectionViewModel.AvailableCartridges;
                _cartridges.ClearKeyBindings();
                pages.Add(CartridgePage);
            }
            pages.Add(ConfirmationPage);
            foreach (var page in new[] { SpacecraftPage, ConsumablePage, CartridgePage }.Except(pages)) page.SetActive(false);
            _pageObjects.AddRange(pages);

            _pages = gameObject.AddComponent<ListView<bool>>();
            _pages.Panel = new StackPanel { Orientation = ListViewOrientation.Horizontal };
            _pages.ElementSize = GetComponent<RectTransform>().sizeDelta;
            _pages.ItemCreator = ListView.CreateFromExisting<bool>(pages);
            _pages.Items = pages.Select(_ => true).ToList();
            _pages.SelectionChanged += (s, a) =>
            {
                AudioService.PlayUiSound(UiSound.Selected);
                PageShown();
            };
            _pages.SetKeyBindings(InputManager.HorizontalAxis);
            PageShown();
        }

        private ListView<T> List<T>(GameObject page, IList<T> items, Func<T, string> name)
        {
            var list = page.AddComponent<ListView<T>>();
            list.ItemCreator = item =>
            {
                var element = Instantiate(ItemTemplate);
                element.GetComponent<Text>().text = name(item);
                return element;
            };
            list.Items = items;
            list.ClearKeyBindings();
            return list;
        }

        private string SlotName(WeaponSlot slot)
        {
            return slot.Weapon != null ? slot.Weapon.Name : SelectionViewModel.EmptySlot.Name;
        }

        private void SpacecraftSelected(Spacecraft spacecraft)
        {
            SelectionViewModel.CurrentSelectedSpacecraft = spacecraft;
            SelectionViewModel.SpacecraftSelected(spacecraft);
            var consumable = SelectionViewModel.GetConsumableForCurrentSpacecraft();
            if (consumable != null) ConsumableView.SetConsumable(consumable);
        }

        /// <summary>
        /// Only the lists of the page shown take the vertical keys, none while paused.
        /// </summary>
        private void PageShown()
        {
            var page = _paused ? null : _pageObjects[_pages.SelectedIndex];
            Bind(_spacecrafts, page == SpacecraftPage);
            Bind(_slots, page == WeaponPage);
            Bind(_weapons, false);
            Bind(_consumables, page == ConsumablePage);
            Bind(_cartridges, page == CartridgePage);
            if (page == WeaponPage) SelectionViewModel.SelectedSlot = _slots.SelectedItem;
        }

        private void Bind<T>(ListView<T> list, bool active)
        {
            if (list == null) return;
            if (active) list.SetKeyBindings(InputManager.VerticalAxis);
            else list.ClearKeyBindings();
        }

        private void Update()
        {
            if (_pages == null || Paused()) return;
            var page = _pageObjects[_pages.SelectedIndex];
            if (page == SpacecraftPage && InputManager.ConsumableCycleRight)
            {
                SelectionViewModel.ToogleGoldMode();
            }
            else if (page == WeaponPage && InputManager.Ok)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                if (_choosingWeapon) InstallWeapon();
                else ChooseWeapon(true);
            }
            else if (page == ConsumablePage && InputManager.Ok)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                MerchantViewModel.PickConsumable(_consumables.SelectedItem);
                var picked = MerchantViewModel.UnlockedConsumables[MerchantViewModel.CurrentConsumableIdx] as IConsumable;
                if (picked != null) ConsumableView.SetConsumable(picked);
            }
            else if (page == CartridgePage && InputManager.Ok)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                SelectionViewModel.UnlockCartdridge(_cartridges.SelectedItem);
            }
        }

        /// <summary>
        /// While a pop-up shows over the selection, no list takes keys.
        /// </summary>
        private bool Paused()
        {
            var paused = SelectionViewModel.IsPopUpShowing;
            if (paused == _paused) return paused;
            _paused = paused;
            ChooseWeapon(false);
            _pages.SetKeyBindingActive(!paused);
            PageShown();
            return paused;
        }

        /// <summary>
        /// Installs the weapon chosen in the selected slot; the view model refuses one over the RAM
        /// left, which leaves the slot empty.
        /// </summary>
        private void InstallWeapon()
        {
            SelectionViewModel.InstallWeapon(_weapons.SelectedItem);
            for (var i = 0; i < _slots.ItemObjects.Count; i++)
            {
                _slots.ItemObjects[i].GetComponent<Text>().text = SlotName(SelectionViewModel.WeaponSlots[i]);
            }
            ChooseWeapon(false);
        }

        /// <summary>
        /// Moves the keys between the slots and the weapons; the pages stay while a weapon is
        /// being chosen.
        /// </summary>
        private void ChooseWeapon(bool choosing)
        {
            _choosingWeapon = choosing;
            Bind(_slots, !choosing);
            Bind(_weapons, choosing);
            _pages.SetKeyBindingActive(!choosing);
            SelectionViewModel.SelectedWeapon = choosing ? _weapons.SelectedItem : null;
        }

        protected override void OnBackPressed(BackPressedEventArgs args)
        {
            base.OnBackPressed(args);
            if (_choosingWeapon) ChooseWeapon(false);
        }
    }
}
