/*
 * Holds the player's chosen ship name and weapon names, and later builds a live Spacecraft from
 * them. SetSpacecraftAndLoadout must run before GenerateSpacecraft, which reads both stored
 * values, and SetGoldSpacecraft must also come first for gold to apply. GenerateSpacecraft asks
 * SpacecraftController and WeaponController for fresh instances, sets the colour, and keeps a
 * clone in SpacecraftBackup. Input-state flags (firing, moving, using a consumable, dashing) raise
 * a change notification only when their value actually changes.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
	public class PlayerController : ObservableObject
	{
		#region Dependencies

		[Inject]
		public SpacecraftController SpacecraftController { get; set; }
		[Inject]
		public WeaponController WeaponController { get; set; }
		[Inject]
		public ConsumableController ConsumableController { get; set; }
		[Inject]
		public PerkController PerkController { get; set; }
		[Inject]
		public WeaponWeightData WeaponWeightData { get; set; }

		#endregion

		#region Properties

		private List<string> _playerWeapons;
		private string _playerShip;

		public Spacecraft Spacecraft { get; set; }
		public Spacecraft SpacecraftBackup { get; set; }
		public bool IsGold { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Weapons are stored by name, with null kept for empty slots. Consumables and perks for
		/// the ship's class are unlocked only when none are unlocked yet, so unlocks already
		/// present are never replaced.
		/// </summary>
		public void SetSpacecraftAndLoadout(Spacecraft c, List<Weapon> weapons)
		{
			_playerShip = c.Name;

			_playerWeapons = new List<string>();
			foreach (var weapon in weapons)
			{
				_playerWeapons.Add(weapon?.Name);
			}

			if (ConsumableController.UnlockedConsumables.Count == 0)
			{
				ConsumableController.UnlockForClass(c.Name);
			}

			if (PerkController.ActivePerks.Count == 0)
			{
				PerkController.UnlockForClass(c.Name);
			}
		}

		/// <summary>
		/// The slot index advances even for null names, so weapons stay aligned with the ship's
		/// slots: the list [A, null, B] puts A in slot 0 and B in slot 2.
		/// </summary>
		public void GenerateSpacecraft()
		{
			Spacecraft = SpacecraftController.GetNewSpacecraft(_playerShip);
			Spacecraft.Loadout = new Loadout();

			var weaponSlot = 0;
			foreach (var weaponName in _playerWeapons)
			{
				if (weaponName != null)
				{
					var slot = new WeaponSlot
					{
						Weapon = WeaponController.GetNewWeapon(weaponName),
						Slot = Spacecraft.Slots[weaponSlot],
						IsOriginal = true
					};
					Spacecraft.Arsenal.Add(slot);
					Spacecraft.Loadout.Add(slot.Weapon);
				}

				weaponSlot++;
			}

			Spacecraft.IsGold = IsGold;
			if (Spacecraft.IsGold)
			{
				Spacecraft.CurrentColor = Spacecraft.GoldColor;
			}
			else
			{
				Spacecraft.CurrentColor = Spacecraft.OverrideColor;
			}

			// The backup is cloned last, so it captures the finished arsenal, loadout, colour and
			// dash value.
			DashRecovery = 0.4f;
			SpacecraftBackup = Cloner.Clone(Spacecraft);
		}

		/// <summary>
		/// First throws if no CameraFlipPerk exists in Perks.
		/// </summary>
		public bool ShouldInvertX()
		{
			var flip = PerkController.Perks.First(p => p is CameraFlipPerk);
			return flip.ActiveCount > 0;
		}

		#endregion

		#region Dash Recovery Timer

		public float DashRecovery { get; set; }

		#endregion

		/// <summary>
		/// Resets the stored choice and the gold flag, so the next GenerateSpacecraft needs a new
		/// SetSpacecraftAndLoadout.
		/// </summary>
		public void Clear()
		{
			_playerShip = null;
			_playerWeapons = null;
			Spacecraft = null;
			IsGold = false;
		}

		/// <summary>
		/// On the first call the current Health is recorded as MaxHealth; later calls restore
		/// Health to that recorded maximum.
		/// </summary>
		public void SetStartingHealth(Spacecraft spacecraft)
		{
			if (!spacecraft.MaxHealth.HasValue)
			{
				spacecraft.MaxHealth = spacecraft.Health;
			}

			spacecraft.Health = spacecraft.MaxHealth.Value;
		}

		/// <summary>
		/// Sums each armed weapon's speed modifier and clamps the total to the range 0 to 1, so an
		/// empty arsenal gives 0.
		/// </summary>
		public float GetLoadoutSpeedModifier()
		{
			var loadoutWeight = Spacecraft.Arsenal.Sum(kvp => WeaponWeightData.GetSpeedModifier(kvp.Weapon.Weight));
			return Mathf.Clamp(loadoutWeight, 0, 1);
		}

		#region IsFiring

		public const string IsFiringPropertyName = "IsFiring";

		private bool _isFiring;

		public bool IsFiring
		{
			get => _isFiring;

			set
			{
				if (_isFiring == value)
				{
					return;
				}

				_isFiring = value;
				RaisePropertyChanged(IsFiringPropertyName);
			}
		}

		#endregion

		#region IsMoving

		public const string IsMovingPropertyName = "IsMoving";

		private bool _isMoving;

		public bool IsMoving
		{
			get => _isMoving;

			set
			{
				if (_isMoving == value)
				{
					return;
				}

				_isMoving = value;
				RaisePropertyChanged(IsMovingPropertyName);
			}
		}
		#endregion

		#region IsUsingConsumable

		public const string IsUsingConsumablePropertyName = "IsUsingConsumable";

		private bool _isUsingConsumable;

		public bool IsUsingConsumable
		{
			get { return _isUsingConsumable; }
			set
			{
				if (_isUsingConsumable == value)
				{
					return;
				}

				_isUsingConsumable = value;
				RaisePropertyChanged(IsUsingConsumablePropertyName);
			}
		}
		#endregion

		#region IsDashing

		public const string IsDashingPropertyName = "IsDashing";

		private bool _isDashing;

		public bool IsDashing
		{
			get => _isDashing;

			set
			{
				if (_isDashing == value)
				{
					return;
				}

				_isDashing = value;
				RaisePropertyChanged(IsDashingPropertyName);
			}
		}

		#endregion

		public void SetGoldSpacecraft()
		{
			IsGold = true;
		}
	}
}
