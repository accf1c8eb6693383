/*
 * Runs the spacecraft selection and merchant screen. It holds the chosen spacecraft, its weapon
 * slots, the RAM and slot budget left, and the weapons and cartridges on offer, and it raises
 * change notifications for bound views. Initialize builds the catalogs and must run first, because
 * it creates WeaponSlots and the offer lists. SpacecraftSelected then builds a fresh spacecraft
 * and its slots, and InstallWeapon, which needs SelectedSlot set beforehand, moves budget between
 * slots. SelectionComplete passes the spacecraft, loadout and activated cartridges to
 * PlayerController and leaves the scene. InitializeMerchant runs the same path on the player's
 * current spacecraft with extra RAM and reinstalls its arsenal.
 */
namespace Assets.Scripts.System.ViewModels
{
    using Assets.Scripts.IOToolkit.ComponentModel;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Features.Consumables;
    using Assets.Scripts.System.Features.Perks;
    using Assets.Scripts.System.Features.Perks.Objects;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Resources;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Slam;
    using Assets.Scripts.System.Slam.Model;
    using Assets.Scripts.Unity.Helpers;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
    using Assets.Scripts.Unity.Services;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    public class SelectionViewModel : ObservableObject
    {
        public const string SpacecraftPropertyName = "Spacecraft";
        /// <summary>
        /// Backs Spacecraft. SpacecraftSelected compares its Name with the incoming item so that
        /// re-selecting the same spacecraft is a no-op.
        /// </summary>
        private Spacecraft _ship;
        [Inject]
        public SpacecraftController SpacecraftController { get; set; }
        [Inject]
        public WeaponController WeaponController { get; set; }
        [Inject]
        public PlayerController PlayerController { get; set; }
        [Inject]
        public StellarNetController StellarNetController { get; set; }
        [Inject]
        public LevelController LevelController { get; set; }
        [Inject]
        public PerkContainer PerkContainer { get; set; }
        [Inject]
        public PerkController PerkController { get; set; }
        [Inject]
        public CartdridgeController CartdridgeController { get; set; }
        public Spacecraft Spacecraft
        {
            get
            {
                return this._ship;
            }
            set
            {
                if (this._ship == value)
                {
                    return;
                }

                this._ship = value;
                this.RaisePropertyChanged(SpacecraftPropertyName);
            }
        }

        /// <summary>
        /// Kept apart from Spacecraft. EnsureSpacecraft falls back to it, and
        /// GetConsumableForCurrentSpacecraft reads its Name.
        /// </summary>
        private Spacecraft _currSpacecraft;
        public const string CurrentSelectedSpacecraftPropertyName = "CurrentSelectedSpacecraft";
        public Spacecraft CurrentSelectedSpacecraft
        {
            get
            {
                return this._currSpacecraft;
            }
            set
            {
                if (this._currSpacecraft == value)
                {
                    return;
                }

                this._currSpacecraft = value;
                this.RaisePropertyChanged(CurrentSelectedSpacecraftPropertyName);
            }
        }

        public const string AvailableSlotsPropertyName = "AvailableSlots";
        /// <summary>
        /// Number of slots still empty. It starts at the spacecraft's slot count, and InstallWeapon
        /// takes one per installed weapon and gives it back on replacement.
        /// </summary>
        private float _availableSlots;
        public float AvailableSlots
        {
            get
            {
                return this._availableSlots;
            }
            set
            {
                if (this._availableSlots == value)
                {
                    return;
                }

                this._availableSlots = value;
                this.RaisePropertyChanged(AvailableSlotsPropertyName);
            }
        }

        public const string AvailableRamPropertyName = "AvailableRam";
        private float _availableRam;
        public float AvailableRam
        {
            get
            {
                return this._availableRam;
            }
            set
            {
                // Unlike the other setters, this one raises the notification on every assignment,
                // even when the value is unchanged.
                this._availableRam = value;
                this.RaisePropertyChanged(AvailableRamPropertyName);
            }
        }

        public const string SelectedWeaponPropertyName = "SelectedWeapon";
        private Weapon _selectedWeapon;
        public Weapon SelectedWeapon
        {
            get
            {
                return this._selectedWeapon;
            }
            set
            {
                if (this._selectedWeapon == value)
                {
                    return;
                }

                this._selectedWeapon = value;
                this.RaisePropertyChanged(SelectedWeaponPropertyName);
            }
        }


        public const string WeaponSlotsPropertyName = "WeaponSlots";
        private ObservableList<WeaponSlot> _weaponSlots;
        public ObservableList<WeaponSlot> WeaponSlots
        {
            get
            {
                return this._weaponSlots;
            }
            set
            {
                if (this._weaponSlots == value)
                {
                    return;
                }

                this._weaponSlots = value;
                this.RaisePropertyChanged(WeaponSlotsPropertyName);
            }
        }

        public const string SelectedSlotPropertyName = "SelectedSlot";
        private WeaponSlot _selectedSlot;
        public WeaponSlot SelectedSlot
        {
            get
            {
                return this._selectedSlot;
            }
            set
            {
                if (this._selectedSlot == value)
                {
                    return;
                }

                this._selectedSlot = value;
                this.RaisePropertyChanged(SelectedSlotPropertyName);
            }
        }

        public List<Spacecraft> AvailableSpacecrafts { get; private set; }
        public ObservableList<Weapon> AvailableWeapons { get; private set; }
        public ObservableList<CartdridgeInfo> AvailableCartridges { get; private set; }

        public const string IsSelectedWeaponFromSlotPropertyName = "IsSelectedWeaponFromSlot";
        private bool _isWeaponFromSlot;

        public bool IsSelectedWeaponFromSlot
        {
            get
            {
                return this._isWeaponFromSlot;
            }
            set
            {
                if (this._isWeaponFromSlot == value)
                {
                    return;
                }

                this._isWeaponFromSlot = value;
                this.RaisePropertyChanged(IsSelectedWeaponFromSlotPropertyName);
            }
        }

        public const string HasInstalledWeaponsPropertyName = "HasInstalledWeapons";
        private bool _hasInstalledWeapons;
        public bool HasInstalledWeapons
        {
            get
            {
                return this._hasInstalledWeapons;
            }
            set
            {
                if (this._hasInstalledWeapons == value)
                {
                    return;
                }

                this._hasInstalledWeapons = value;
                this.RaisePropertyChanged(HasInstalledWeaponsPropertyName);
            }
        }

        public const string IsPopUpShowingPropertyName = "IsPopUpShowing";
        private bool _isPopupShowing;
        public bool IsPopUpShowing
        {
            get
            {
                return this._isPopupShowing;
            }
            set
            {
                if (this._isPopupShowing == value)
                {
                    return;
                }

                this._isPopupShowing = value;
                this.RaisePropertyChanged(IsPopUpShowingPropertyName);
            }
        }

        public bool IsGoldModeActive { get; set; }
        /// <summary>
        /// Placeholder entry kept first in AvailableWeapons. Installing it clears a slot without
        /// costing RAM or a slot. It is recreated by each Initialize, so reference comparisons
        /// match only the current instance.
        /// </summary>
        public Weapon EmptySlot;
        /// <summary>
        /// Set by ShowMerchant and cleared at the end of SelectionComplete. While it is set, gold
        /// mode can't be toggled and the merchant giveaway check runs.
        /// </summary>
        public bool WasMerchant;
        public bool IsMerchant { get; set; }
        public bool IsEndlessMode { get; set; }

        public void Initialize()
        {
            IsMerchant = false;
            WeaponSlots = new ObservableList<WeaponSlot>();
            EmptySlot = new Weapon() { Name = PropertyNamesResources.EmptySlot, Projectile = new Projectile() };
            Spacecraft = null;
            SelectedSlot = null;
            SelectedWeapon = null;
            IsPopUpShowing = false;
            // Resets both spacecraft references again so that the next SpacecraftSelected call is
            // not skipped by its same-name check.
            CurrentSelectedSpacecraft = Spacecraft = null;
            IsGoldModeActive = false;
            AvailableWeapons = new ObservableList<Weapon>();
            AvailableWeapons.Add(EmptySlot);
            // Cartridges are wrapped in CartdridgeInfo in ascending Rarity order. The ActiveCount
            // values on these wrappers are what SelectionComplete later activates.
            AvailableCartridges = new ObservableList<CartdridgeInfo>(CartdridgeController.Cartdridges.OrderBy(c => c.Rarity).Select(c => new CartdridgeInfo(c)));
            // Deferred query of all selectable weapons by ascending RAM. Each Skip/Take below
            // treats consecutive runs of 10 as one tier.
            var tiers = this.WeaponController.GetAllSelectableWeapons().OrderBy(w => w.Ram);
            if (this.LevelController.NrOfMerchantVisits == 0)
            {
                // On the first visit the 10 cheapest weapons are offered, after EmptySlot.
                this.AvailableWeapons.AddRange(tiers.Take(10));
            }
            else
            {
                // Number taken from each tier. For example, with a zero increment and
                // NrOfMerchantVisits 2, prevTier picks 5 of weapons 10–19 and tier picks 5 of
                // weapons 20–29, in sorted order.
                var rand = 5 + this.PerkContainer.WeaponsOnMerchantIncrement;
                var prevTier = tiers.Skip(10 * (this.LevelController.NrOfMerchantVisits - 1))
                    .Take(10)
                    .UniqueShuffle()
                    .Take(rand);
                var tier = tiers.Skip(10 * this.LevelController.NrOfMerchantVisits).Take(10).UniqueShuffle().Take(rand);

                var list = new List<Weapon>();

                UnityEngine.Debug.LogFormat("Merchant nr: {0}, prevTierW: {1}: curr:{2}", this.LevelController.NrOfMerchantVisits, prevTier.Count(), tier.Count());
                list.AddRange(prevTier);
                list.AddRange(tier);
                // The player's current loadout is added so that owned weapons stay selectable.
                // Distinct then drops any of them already picked from a tier.
                list.AddRange(this.PlayerController.Spacecraft.Loadout);
                this.AvailableWeapons.AddRange(list.OrderBy(w => w.Ram).Distinct());
            }

            // Non-playable spacecraft are excluded. DLC spacecraft are added only when the DLC is
            // available, and lost spacecraft are always appended last.
            this.AvailableSpacecrafts = this.SpacecraftController.GetAllSpacecrafts().Where(s => !s.NotPlayable).ToList();

            //Add extra spacecrafts
            if (StellarNetController.IsExtraSpacecraftsDlcAvailable())
            {
                AvailableSpacecrafts.AddRange(this.SpacecraftController.GetDlcSpacecrafts());
            }

            //Add unlockables
            AvailableSpacecrafts.AddRange(this.SpacecraftController.GetLostSpacecrafts());
        }

        public void ShowMerchant()
        {
            // Both flags are set before the selection scene is loaded additively, so the scene
            // opens in merchant mode.
            WasMerchant = true;
            IsMerchant = true;
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.SpacecraftSelectionMenu);
        }

        public void InitializeMerchant()
        {
            Initialize();
            var s = this.PlayerController.Spacecraft;
            // Grows the player's own spacecraft object. For example, with a zero perk increment,
            // RamAddition 0 and a third visit: Ram += (4+0)*3 + 0 = 12. SpacecraftSelected then
            // copies this Ram onto the new spacecraft.
            s.Ram += (4 + PerkContainer.GetMerchantRamIncrement) * this.LevelController.NrOfMerchantVisits + PerkContainer.RamAddition;
            SpacecraftSelected(s);
            // Reinstalls the previous arsenal slot by slot. First throws if no slot on the new
            // spacecraft matches. The InstallWeapon result is ignored, so a weapon that no longer
            // fits leaves its slot empty.
            foreach (var slot in s.Arsenal)
            {
                var selectedSlot = WeaponSlots.First(s1 => Equals(s1.Slot, slot.Slot));
                SelectedSlot = selectedSlot;
                InstallWeapon(slot.Weapon);
            }

            // From 80 RAM upward, every selectable weapon costing at least 80 that is not already
            // offered is added.
            if (s.Ram >= 80)
            {
                this.AvailableWeapons.AddRange(this.WeaponController.GetAllSelectableWeapons().Where(w => w.Ram >= 80).Where(w => !AvailableWeapons.Contains(w)));
            }

            // Leaves no slot selected once the reinstall loop has used SelectedSlot as its cursor.
            SelectedSlot = null;
        }

        public void ToogleGoldMode()
        {
            // Gold mode is unavailable during a merchant visit and until gold spacecraft are
            // unlocked.
            if (!WasMerchant && StellarNetController.IsGoldSpacecraftsUnlocked())
            {
                this.IsGoldModeActive = !this.IsGoldModeActive;
                AudioServiceView.Instance.PlayUiSound(this.IsGoldModeActive ? UiSound.ActivateGoldMode : UiSound.DeactiveGoldMode);
                if (this.IsGoldModeActive)
                {
                    // Each insert goes to index 0, so the final order is Ram, Damage, Speed,
                    // Health boosts, ahead of the regular cartridges.
                    this.AvailableCartridges.InsertOnIdx(0, new CartdridgeInfo(new Cartdridge() { Count = 1, Rarity = CartridgeRarity.Unique, RewardType = "FactoryBoostHealthPerk" }));
                    this.AvailableCartridges.InsertOnIdx(0, new CartdridgeInfo(new Cartdridge() { Count = 1, Rarity = CartridgeRarity.Unique, RewardType = "FactoryBoostSpeedPerk" }));
                    this.AvailableCartridges.InsertOnIdx(0, new CartdridgeInfo(new Cartdridge() { Count = 1, Rarity = CartridgeRarity.Unique, RewardType = "FactoryBoostDamagePerk" }));
                    this.AvailableCartridges.InsertOnIdx(0, new CartdridgeInfo(new Cartdridge() { Count = 1, Rarity = CartridgeRarity.Unique, RewardType = "FactoryBoostRamPerk" }));
                }
                else
                {
                    // Removes by rarity, so every Unique cartridge goes, not only the four added
                    // above.
                    this.AvailableCartridges.RemoveAll(p => p.Cartdridge.Rarity == CartridgeRarity.Unique);
                }
            }
        }

        /// <summary>
        /// Ignores null and any spacecraft with the same Name as the current one. Otherwise it
        /// builds a new instance by name but keeps the RAM of the passed item, which is how the
        /// merchant bonus carries over.
        /// </summary>
        public void SpacecraftSelected(Spacecraft selectedItem)
        {
            if (selectedItem == null || (this._ship != null && this._ship.Name == selectedItem.Name))
            {
                return;
            }

            var r = selectedItem.Ram;
            var newSpacecraft = this.SpacecraftController.GetNewSpacecraft(selectedItem.Name);
            newSpacecraft.Ram = r;
            Spacecraft = newSpacecraft;
            AvailableRam = this.Spacecraft.Ram;
            AvailableSlots = this.Spacecraft.Slots.Count;

            // Builds fresh WeaponSlot objects for every slot, so earlier installs are dropped
            // along with their cost; AvailableRam and AvailableSlots were reset just above to
            // match.
            var newSlots = this.Spacecraft.Slots.Select(s => new WeaponSlot() { Slot = s });
            this.WeaponSlots.Clear();
            this.WeaponSlots.AddRange(newSlots);

            UpdateWeapons();

            // Selecting this spacecraft adds every weapon above 100 RAM whose name contains
            // "Lost". The flag records the addition so that picking another spacecraft removes
            // those weapons again.
            if (selectedItem.Name == "Lost Eagle")
            {
                UnityEngine.Debug.Log("Activating lost weapons");
                this.AvailableWeapons.AddRange(this.WeaponController.GetAllWeapons().Where(w => w.Ram > 100 && w.Name.Contains("Lost")).OrderBy(w => w.Ram));
                _addedLostWeapons = true;
            }
            else if (this._addedLostWeapons)
            {
                this.AvailableWeapons.RemoveAll(w => w.Ram > 100 && w.Name.Contains("Lost"));
                _addedLostWeapons = false;
            }
        }

        private bool _addedLostWeapons;

        /// <summary>
        /// Requires SelectedSlot to be non-null. It first refunds the weapon already in the slot,
        /// then checks the cost. For example, AvailableRam 10 with a 6-RAM weapon installed becomes
        /// 16; a 14-RAM weapon then fits and leaves 2, while a 20-RAM weapon returns false with the
        /// slot emptied and 16 left.
        /// </summary>
        public bool InstallWeapon(Weapon weapon)
        {
            var installedWeapon = SelectedSlot.Weapon;
            if (installedWeapon != null && installedWeapon != EmptySlot)
            {
                AvailableSlots += 1;
                AvailableRam += installedWeapon.Ram;
                SelectedSlot.Weapon = null;
            }

            if (weapon.Ram > AvailableRam)
            {
                return false;
            }

            SelectedSlot.Weapon = weapon;

            if (weapon != EmptySlot)
            {
                AvailableSlots -= 1;
                AvailableRam -= weapon.Ram;
            }

            // The placeholder is stored as null so that HasInstalledWeapons treats the slot as
            // empty.
            if (weapon == EmptySlot)
                this.SelectedSlot.Weapon = null;
            UpdateWeapons();
            return true;
        }

        private void UpdateWeapons()
        {
            // True when at least one slot holds a weapon.
            HasInstalledWeapons = WeaponSlots.Where(ws => ws != null && ws.Weapon != null).Count() > 0;
        }

        public void SelectionComplete()
        {
            // The previous arsenal is captured before SetSpacecraftAndLoadout replaces it. The
            // merchant comparison below reads it, so in merchant mode the player must already have
            // a spacecraft.
            Arsenal backup = null;
            if (PlayerController.Spacecraft != null)
                backup = PlayerController.Spacecraft.Arsenal;

            PlayerController.SetSpacecraftAndLoadout(Spacecraft, this.WeaponSlots.Where(ws => ws != null).Select(s => s.Weapon).Where(w => w != EmptySlot).ToList());
            PlayerController.GenerateSpacecraft();

            // Activates each cartridge whose ActiveCount is above zero, with that count. The list
            // is then cleared, so a new Initialize is needed before it can be shown again.
            var actCat = this.AvailableCartridges.Where(c => c.ActiveCount > 0).ToList();
            foreach (var cat in actCat)
            {
                this.CartdridgeController.ActivateCartdridge(cat.Cartdridge, cat.ActiveCount);
            }
            this.AvailableCartridges.Clear();

            if (WasMerchant)
            {
                // The giveaway perk triggers only when the arsenal keeps the same size and every
                // old weapon is found, by Equals, in the new arsenal.
                if (backup.Count == PlayerController.Spacecraft.Arsenal.Count && backup.All(w=> this.PlayerController.Spacecraft.Arsenal.Any(aw=> Equals(aw.Weapon, w.Weapon))))
                {
                    this.PerkController.ActivateAndLogPerk(typeof(MerchantGiveaway));
                }
                Log.Instance.PlayerSpawn(this.PlayerController.Spacecraft);
                WasMerchant = false;
            }

            if (IsGoldModeActive)
            {
                // Applied after the loadout and spacecraft have been generated.
                PlayerController.SetGoldSpacecraft();
            }

            // Endless mode regenerates the levels and switches to the Levels scene. Otherwise the
            // additive selection scene is unloaded.
            if (this.IsEndlessMode)
            {
                this.StartEndlessMode();
            }
            else
            {
                UnitySceneNavigationService.UnloadScene(GameScenes.SpacecraftSelectionMenu);
            }
        }

        private void StartEndlessMode()
        {
            this.LevelController.GenerateForEndless();
            UnitySceneNavigationService.NavigateToScene(GameScenes.Levels);
        }

        /// <summary>
        /// Net RAM change from replacing the selected slot's weapon with SelectedWeapon. For
        /// example, SelectedWeapon at 12 against an installed 5 gives 7, and an empty slot or no
        /// selection counts as 0.
        /// </summary>
        public float GetCurrentRam()
        {
            var currWeapon = SelectedSlot?.Weapon;
            var currWeaponRam = 0;
            if (currWeapon != null)
                currWeaponRam = currWeapon.Ram;
            return (SelectedWeapon == null ? 0 : this.SelectedWeapon.Ram) - currWeaponRam;
        }

        /// <summary>
        /// Budget the selected slot would have if its weapon were removed. For example,
        /// AvailableRam 3 with an 8-RAM weapon installed gives 11.
        /// </summary>
        public float GetSlotAvailableRam()
        {
            if (SelectedSlot == null || SelectedSlot.Weapon == null)
                return AvailableRam;
            return AvailableRam + SelectedSlot.Weapon.Ram;
        }

        public void EnsureSpacecraft()
        {
            // SpacecraftSelected itself ignores a null CurrentSelectedSpacecraft, so this may
            // still leave Spacecraft null.
            if (Spacecraft != null) return;
            SpacecraftSelected(CurrentSelectedSpacecraft);
        }

        public void UnlockCartdridge(CartdridgeInfo cartInfo)
        {
            // Cycles ActiveCount from 0 up to TotalCount and then wraps back. With TotalCount 2
            // the sequence is 0, 1, 2, 0.
            cartInfo.ActiveCount++;
            if (cartInfo.ActiveCount > cartInfo.TotalCount)
            {
                cartInfo.ActiveCount = 0;
            }

            // Only one Unique Add-type cartridge can be active at a time; activating one resets
            // every other Unique cartridge to 0.
            if (cartInfo.Cartdridge.Rarity == CartridgeRarity.Unique && cartInfo.Cartdridge.Type == CartridgeType.Add)
            {
                foreach (var unique in this.AvailableCartridges.Where(c => c.Cartdridge.Rarity == CartridgeRarity.Unique))
                {
                    if (unique != cartInfo)
                    {
                        unique.ActiveCount = 0;
                    }
                }
            }
        }

        public IConsumable GetConsumableForCurrentSpacecraft()
        {
            // Looks up the consumable by CurrentSelectedSpacecraft rather than Spacecraft, so that
            // property must be set before this is called.
            return this.PlayerController.ConsumableController.GetConsumableFor(this.CurrentSelectedSpacecraft.Name);
        }
    }
}
