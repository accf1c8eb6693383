/*
 * RefreshFeatures reads the injected feature metrics and builds one FeatureInfo per injected perk
 * and one per injected consumable, in injection order. Each entry is named through ResourceHelper,
 * and its counter is asked whether it was seen and how many actions it has. Both lists are null
 * before the first call and are rebuilt on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.StellarNet.Models;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.Scenes.StellarNet.ViewModels
{
    /// <summary>
    /// The perk and consumable tabs: every perk and consumable, whether it was ever offered, and
    /// how often it was taken or used.
    /// </summary>
    public class StellarNetFeatureViewModel
    {
        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public List<IPerk> AllPerks { get; set; }

        [Inject]
        public List<IConsumable> AllConsumables { get; set; }

        public List<FeatureInfo> Perks { get; private set; }

        public List<FeatureInfo> Consumables { get; private set; }

        public void RefreshFeatures()
        {
            var features = MetricsController.Metrics.FeatureMetrics;
            // Perks are looked up in PerksCounter and consumables in ConsumableCounter.
            Perks = GetInfo(AllPerks.Cast<IFeature>(), features.PerksCounter);
            Consumables = GetInfo(AllConsumables.Cast<IFeature>(), features.ConsumableCounter);
        }

        private static List<FeatureInfo> GetInfo(IEnumerable<IFeature> features, ObjectAppearanceActionEventCounter counter)
        {
            // Features never seen are still listed, with Seen false, so each tab shows every
            // feature.
            return features.Select(f => new FeatureInfo
            {
                Name = ResourceHelper.GetName(f),
                Seen = counter.HasBeenSeen(f),
                Usages = counter.GetActions(f)
            }).ToList();
        }
    }
}
