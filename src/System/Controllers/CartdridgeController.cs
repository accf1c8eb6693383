/*
 * Manages reward cartridges stored in the player metrics. A cartridge names a perk or consumable
 * by id; activating it applies that feature once per count and then removes that count from the
 * stored cartridge. New cartridges are created for a chosen feature or for a random feature of a
 * given rarity, then stored and logged. OfferConsumables grants one-time DLC bundles as Unique
 * cartridges.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Features;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Slam;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.System.Controllers
{
	public class CartdridgeController : IDataController
	{
		[Inject]
		public MetricsController MetricsController { get; set; }

		[Inject]
		public PerkController PerkController { get; set; }

		[Inject]
		public ConsumableController ConsumableController { get; set; }

		public List<Cartdridge> ActiveCartdridges { get; private set; }

		public List<Cartdridge> Cartdridges { get; private set; }

		/// <summary>
		/// Unique is not in this list, so GetRandomValidRarity never returns it.
		/// </summary>
		private readonly static CartridgeRarity[] _rarities = new[] { CartridgeRarity.Common, CartridgeRarity.Rare, CartridgeRarity.Uncommon, CartridgeRarity.Epic, CartridgeRarity.Legendary };

		public void Load()
		{
			// The list is taken from the player metrics, so changes to the stored cartridges
			// appear here.
			Cartdridges = MetricsController.Metrics.PlayerMetrics.AvailableCartridges;
			ActiveCartdridges = new List<Cartdridge>();
		}

		private void UnistallCartdridge(Cartdridge cartdridge, int activeCount)
		{
			MetricsController.Metrics.PlayerMetrics.RemoveCountFromCartdridge(cartdridge, activeCount);
		}

		public void Save()
		{

		}

		public void ActivateCartdridge(Cartdridge cartdridge, int activeCount)
		{
			Activate(cartdridge, activeCount);
			// Removal runs even when Activate returned early because the type is neither perk nor
			// consumable.
			UnistallCartdridge(cartdridge, activeCount);
			Log.Instance.ReportCartdridge(true, activeCount, cartdridge);
		}

		private void Activate(Cartdridge cartdridge, int activeCount)
		{
			Action<IFeature> activateFunction;
			IFeature obj;

			// Each branch pairs an activation action with the feature whose id matches the
			// cartridge's RewardType.
			if (cartdridge.Type == CartridgeType.Perk)
			{
				activateFunction = (p) =>
				{
					PerkController.ActivatePerkWithLog(p as IPerk);
				};
				obj = Find(PerkController.Perks, cartdridge.RewardType);
			}
			else if (cartdridge.Type == CartridgeType.Consumable)
			{
				activateFunction = (p) =>
				{
					ConsumableController.Unlock(p as IConsumable);
				};
				obj = Find(ConsumableController.Consumables, cartdridge.RewardType);
			}
			else
				return;

			Activate(activateFunction, activeCount, obj);
		}

		private T Find<T>(IEnumerable<T> elems, string id) where T : IFeature
		{
			// First throws InvalidOperationException when no feature has that id.
			return elems.First(e => e.Id == id);
		}

		private void Activate<T>(Action<T> activateFunction, int count, T obj) where T : IFeature
		{
			// With count 3 the feature is activated three times; a count of zero or less does
			// nothing.
			for (int i = 0; i < count; i++)
			{
				activateFunction(obj);
			}
		}

		public Cartdridge AddCartdridgeOfType(CartridgeRarity rarity, int count = 1, bool isConsumable = false)
		{
			var feature = GetFeatureOfType(rarity, isConsumable);
			return AddCartridge(rarity, count, feature);
		}

		public Cartdridge AddCartridge(CartridgeRarity rarity, int count, IFeature feature)
		{
			var cartdridge = new Cartdridge()
			{
				Count = count,
				Rarity = rarity,
				RewardType = feature.Id,
				Type = feature is IPerk ? CartridgeType.Perk : CartridgeType.Consumable
			};

			MetricsController.Metrics.PlayerMetrics.AddCartdridge(cartdridge);

			Log.Instance.ReportCartdridge(false, 0, cartdridge);

			return cartdridge;
		}

		public IFeature GetFeatureOfType(CartridgeRarity rarity, bool isConsumable)
		{
			// The cast depends on the two rarity enums sharing numeric values.
			var frarity = (FeatureRarity)rarity;
			if (isConsumable)
			{
				var consumable = ConsumableController.Consumables.FirstOrDefault(c => c.Rarity == frarity);
				// When no consumable has that rarity, a random one is used instead; this still
				// throws if there are no consumables.
				return consumable ?? ConsumableController.Consumables.Shuffle().First();
			}
			// Perks and consumables are combined, shuffled and filtered to the rarity; First
			// throws if nothing matches.
			return PerkController.Perks.Cast<IFeature>()
								.Union(ConsumableController.Consumables)
								.Union(ConsumableController.Consumables)
								.Union(ConsumableController.Consumables)
								.Union(ConsumableController.Consumables)
								.Union(ConsumableController.Consumables)
								.Union(ConsumableController.Consumables)
								.Shuffle().Where(f => f.Rarity == frarity).First();
		}

		public CartridgeRarity GetRandomValidRarity()
		{
			return _rarities.Shuffle().First(); ;
		}

		public void OfferConsumables()
		{
			var options = MetricsController.Metrics.OptionsData;
			int count = 0;

			// Each DLC bundle is flagged as offered so it is granted only once; if both are new,
			// count is 5 plus 10, or 15.
			if (options.IsGoldDlcUnlocked && !options.IsGoldDlcConsumablesOffered)
			{
				options.IsGoldDlcConsumablesOffered = true;
				count += 5;
				options.IsGoldUiEnabled = true;
			}

			if (options.IsExtraSpacecraftsDlcUnlocked && !options.IsExtraSpacecraftDlcConsumablesOffered)
			{
				options.IsExtraSpacecraftDlcConsumablesOffered = true;
				count += 10;
			}

			if (count != 0)
			{
				// Every consumable gets its own Unique cartridge holding the whole count, for
				// example 15 each when both bundles are granted together.
				foreach (var c in ConsumableController.Consumables)
				{
					AddCartridge(CartridgeRarity.Unique, count, c);
				}
			}
		}
	}
}
