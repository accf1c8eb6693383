/*
 * Weapon pickup that lets the player choose which ship slot receives the weapon. Up to three
 * slot-zone colliders report entries and exits by index. Enters counts the overlaps, the _inside
 * bitmask records which zones are occupied, and _currIdx names the selected zone. While a zone is
 * selected, Update tracks that slot's firing point; on a consumable-cycle input it installs the
 * weapon, rebuilds arsenal, loadout and perks while keeping the ship's stats, and destroys the
 * pickup.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using global::System;
    using global::System.Linq;
    using Assets.Scripts.Scenes.Levels.Models;
    using Assets.Scripts.Scenes.Levels.Views;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Modules.Drone;
    using Assets.Scripts.System.Modules.Weapons;
    using Assets.Scripts.System.Storage;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.Features.Perks.Objects;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Views;

    using UnityEngine;

    public class WeaponCatchableView : CatchableView
    {
        public GameObject Slot;
        public GameObject Key;

        public BoxCollider2D Top;
        public BoxCollider2D Middle;
        public BoxCollider2D Bottom;

        public SpriteRenderer Sprite;

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        [Inject]
        public IInputManager Input { get; set; }

        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        public Weapon Weapon { get; set; }

        /// <summary>
        /// Number of slot zones the player currently overlaps; the label is hidden only when this
        /// count falls back to zero.
        /// </summary>
        public int Enters;

        /// <summary>
        /// -1 means no zone is selected, and Update then does nothing.
        /// </summary>
        private int _currIdx = -1;

        /// <summary>
        /// Bit i is set while the player is inside the zone with index i.
        /// </summary>
        private int _inside;

        public SpacecraftView Player;

        protected override void Start()
        {
            base.Start();
            // Set between the two base.Start calls; the second call copies it into the label and
            // restarts the on-screen timer.
            this.DisplayName = this.Weapon.Name;
            this.Player = this.SpacecraftMapper.Player;
            this.HideInfo();

            if (this.Player)
            {
                // Colliders are matched to the slot count. One slot leaves only a taller Middle
                // zone as index 0. Two slots use taller Top and Bottom zones as indices 0 and 1.
                // Three slots leave the colliders unchanged.
                switch (this.Player.Spacecraft.Slots.Count)
                {
                    case 1:
                        this.Top.gameObject.SetActive(false);
                        this.Bottom.gameObject.SetActive(false);
                        this.Middle.size += new Vector2(0, 1);
                        this.Middle.gameObject.GetComponent<WeaponCatchableColliderView>().Index = 0;
                        break;
                    case 2:
                        this.Top.size += new Vector2(0, 1);
                        this.Bottom.size += new Vector2(0, 1);
                        this.Top.gameObject.GetComponent<WeaponCatchableColliderView>().Index = 0;
                        this.Bottom.gameObject.GetComponent<WeaponCatchableColliderView>().Index = 1;
                        this.Middle.gameObject.SetActive(false);
                        break;
                    case 3:
                        break;
                }
            }

            this.Sprite.sprite = AssetBundleManager.Instance.LoadSpriteImage<Sprite>("Sprites/UI/Selection/" + this.Weapon.Type + this.Weapon.SubType);
            this.Sprite.color = this.GetComponent<WeightPaletteView>().GetColor(this.Weapon.Weight);
            base.Start();
         }

        /// <summary>
        /// Empty override, so ProcessCatch neither grants nor destroys anything; the weapon is
        /// taken only through the input check in Update.
        /// </summary>
        public override void Catch()
        {
            //De momento no se hace nada.
        }

        public void ShowInfo(int index)
        {
            this.Enters += 1;
            this.ShowInfo();
            // The most recently entered zone becomes the selected one, even if another zone is
            // still occupied.
            this._currIdx = index;
            this._inside |= 1 << index;
            this.Slot.SetActive(true);
            this.Key.SetActive(true);
        }

        private void Update()
        {
            if (!this.Player || this._currIdx == -1)
            {
                return;
            }

            Slot slot = this.Player.Spacecraft.Slots[this._currIdx];
            this.Slot.transform.position = WeaponModuleViewHelpers.GetFiringPointView(this.Player, slot);

            if (this.Input.ConsumableCycleRight || this.Input.ConsumableCycleLeft)
            {
                this.ProcessWeapon(slot);
                // Calls base.Catch directly to destroy the pickup, because the override does
                // nothing.
                base.Catch();
            }
        }

        private void ProcessWeapon(Slot slot)
        {
            // Perks are deactivated before the swap and reactivated in ResetPerks.
            this.PerkController.DeactivatePerks();
            var spacecraft = this.Player.Spacecraft;

            WeaponSlot weaponSlot = spacecraft.Arsenal.FirstOrDefault(w => w.Slot == slot);
            if (weaponSlot == null)
            {
                // A slot with no arsenal entry gets a new entry marked original, so ResetPerks
                // keeps it when it rebuilds from the original slots.
                weaponSlot = new WeaponSlot { Slot = slot, IsOriginal = true };
                spacecraft.Arsenal.Add(weaponSlot);
            }

            if (weaponSlot.Weapon != null)
            {
                // The replaced weapon is removed from the loadout before the new one is added, so
                // the loadout does not hold both.
                this.Player.Spacecraft.Loadout.Remove(weaponSlot.Weapon);
            }

            weaponSlot.Weapon = this.Weapon;
            this.Player.Spacecraft.Loadout.Add(this.Weapon);

            this.ResetPerks();
        }

        private void ResetPerks()
        {
            PlayerWeaponsModuleView weaponModule = this.Player.GetComponent<PlayerWeaponsModuleView>();

            // Snapshot of the current stats and collection contents; it supplies the arsenal
            // entries for the rebuild and the stats restored at the end.
            Spacecraft copyCurrent = new Spacecraft();
            var s = this.Player.Spacecraft;

            this.Backup(s, copyCurrent);
            // Resets the stats to the player controller's backup before perks are reapplied;
            // weapon collections are not touched.
            this.Backup(this.PlayerController.SpacecraftBackup, s, false);

            s.Arsenal.Clear();
            // Each original slot is rebuilt with a new weapon instance looked up by name, so every
            // original slot must hold a weapon here.
            foreach (var wslot in copyCurrent.Arsenal.Where(ws => ws.IsOriginal))
            {
                s.Arsenal.Add(new WeaponSlot
                {
                    Slot = wslot.Slot, 
                    IsOriginal = wslot.IsOriginal,
                    Weapon = this.WeaponController.GetNewWeapon(wslot.Weapon.Name)
                });
            }

            weaponModule.DisableAllWeapons();
            weaponModule.DisableAllLasers();

            s.Loadout.Clear();
            s.Loadout.AddRange(s.Arsenal.Select(ws => ws.Weapon).AsLoadout());

            // Perks with higher ActivationPriority activate first; a perk that throws is skipped
            // and the remaining perks still run.
            foreach (var perk in this.PerkController.ActivePerks.OrderByDescending(p => p.ActivationPriority))
            {
                try
                {
                    perk.Activate();
                }
                catch (Exception e)
                {

                }
            }
            if (this.PerkController.ActivePerks.Any(p => p is CopycatDronePerk))
            {
                this.Player.GetComponent<DroneModule>().UpdateCopycatDrones(this.Player.Spacecraft);
            }

           // Writes back the stats captured at the start, so health, speed, scale and the other
           // copied fields end as they were before the swap, while the rebuilt arsenal and loadout
           // remain.
           this.Backup(copyCurrent, s, false);
        }

        /// <summary>
        /// With cpyWeapons, dst gets new Arsenal, Loadout and Slots collections holding the same
        /// elements as src, so a later Clear on one ship does not empty the other ship's lists.
        /// </summary>
        private void Backup(Spacecraft src, Spacecraft dst, bool cpyWeapons = true)
        {
            if (cpyWeapons)
            {
                dst.Arsenal = new Arsenal();
                dst.Loadout = new Loadout();
                dst.Slots = new Slots();

                dst.Arsenal.AddRange(src.Arsenal);
                dst.Loadout.AddRange(src.Loadout);
                dst.Slots.AddRange(src.Slots);
            }

            dst.InitialHealth = src.InitialHealth;
            dst.MaxHealth = src.MaxHealth;
            dst.Health = src.Health;

            dst.InitialSpeed = src.InitialSpeed;
            dst.Speed = src.Speed;
            dst.Ram = src.Ram;
            dst.RelativePower = src.RelativePower;

            dst.Scale = src.Scale;
            dst.ScaleTime = src.ScaleTime;
            dst.IsInvincible = src.IsInvincible;
            dst.VirtualHealth = src.VirtualHealth;
            dst.IsGold = src.IsGold;
            dst.CurrentColor = src.CurrentColor;
            dst.Name = src.Name;
            dst.Type = src.Type;
        }

        private void PrintLoadout(Loadout shipLoadout)
        {
            foreach (var w in shipLoadout)
            {
                Debug.LogFormat("{0}: - DMG:{1}, FR:{2}", w.Name, w.Projectile.Damage, w.FireRate);
            }
        }

        public void HideInfo(int idx)
        {
            // Clears this zone's bit. If other zones are still occupied and the selected zone was
            // the one left, the highest occupied index becomes selected; for example, mask 101
            // after leaving zone 2 becomes 001, so index 0 is selected.
            this._inside &= ~(1 << idx);
            if (--this.Enters != 0)
            {
                if (idx == this._currIdx)
                {
                    this._currIdx = -1;
                    for (int i = 0; i < 3; i++)
                    {
                        if ((this._inside & (1 << i)) != 0)
                        {
                            this._currIdx = i;
                        }
                    }
                }
                return;
            }
            // The last zone has been left, so the selection is cleared and the label, slot marker
            // and key marker are hidden.
            this._currIdx = -1;
            base.HideInfo();
            this.Slot.SetActive(false);
            this.Key.SetActive(false);
            base.HideInfo();
        }
    }
}
