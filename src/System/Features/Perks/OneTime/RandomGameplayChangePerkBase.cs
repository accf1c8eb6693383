/*
 * Picks one of six gameplay-changing perks at random and raises it to its maximum stack count;
 * Deactivate undoes exactly that raise. It is chance-related, so perks that sum chance stacks
 * include it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
	public class RandomGameplayChangePerkBase : OneTimePerk<SpacecraftFeatureConfig>, IChanceRelatedPerk
	{
		/// <summary>
		/// Stack count the chosen perk had before Activate; it selects the undo path in Deactivate.
		/// </summary>
		private int _oldCount;

		private IPerk _selectedPerk;

		private readonly List<Type> _perks = new List<Type> {
			typeof(AttractProjectilesPerk),
			typeof(EnlargeProjectilesPerk),
			typeof(ShrinkProjectilesPerk),
			typeof(RangedProjectilesPerk),
			typeof(EnlargeSpacecraftPerk),
			typeof(ShrinkSpacecraftPerk)
		};

		[Inject]
		public PerkController PerkController { get; set; }

		protected RandomGameplayChangePerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration) {
			ActivationPriority = 1000000;
			CanBeUsedOnEndless = false;
		}

		public override void Activate() {
			// Goes through the perks in random order and takes the first one below its max count.
			// If all six are maxed, nothing is selected.
			_selectedPerk = null;
			// All six perks must be registered in PerkController, since GetPerk's result is used
			// without a null check.
			foreach (var perkType in _perks.Shuffle())
			{
				var perk = PerkController.GetPerk(perkType);
				if (perk.ActiveCount != perk.MaxActiveCount)
				{
					_selectedPerk = perk;
					break;
				}
			}
			if (_selectedPerk == null)
			{
				return;
			}

			_oldCount = _selectedPerk.ActiveCount;
			// An already stacked perk goes through PerkController.ActivatePerk MaxActiveCount
			// times; an unstacked one has its count set straight to the maximum and is activated
			// once.
			if (_oldCount != 0)
			{
				for (var i = 0; i < _selectedPerk.MaxActiveCount; i++)
				{
					PerkController.ActivatePerk(_selectedPerk);
				}
			}
			else
			{
				_selectedPerk.ActiveCount = _selectedPerk.MaxActiveCount;
				_selectedPerk.Activate();
			}
		}

		public override void Deactivate()
		{
			base.Deactivate();
			if (_selectedPerk == null)
			{
				return;
			}
			if (_oldCount != 0)
			{
				// Removes one stack per step from the current count down to the saved one: count 3
				// with _oldCount 1 calls RemovePerk twice.
				for (var i = _selectedPerk.ActiveCount; i > _oldCount; i--)
				{
					PerkController.RemovePerk(_selectedPerk);
				}
			}
			else
			{
				// Count is zeroed before Deactivate, mirroring Activate, which set the count
				// before activating.
				_selectedPerk.ActiveCount = 0;
				_selectedPerk.Deactivate();
			}
			// Cleared so a second Deactivate returns early instead of undoing again.
			_selectedPerk = null;
		}
	}
}
