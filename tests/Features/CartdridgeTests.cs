/*
 * Draws an epic cartridge from a CartdridgeController wired to real metrics, a three-perk
 * controller and a shield consumable. It checks that the cartridge is a perk reward of that
 * rarity, that it is stored among the player's available cartridges, and that activating it turns
 * on exactly that perk and consumes the cartridge.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Slam.Model;
using Xunit;

namespace Tests.Features
{
    public class CartdridgeTests
    {
        [Fact]
        public void CartridgeOfARarityGrantsAFeatureOfThatRarity()
        {
            using (var data = new GameData())
            {
                var epic = new CannonUpDamage15FireRate15Perk();
                // Three perks, of which the two named in the later Contains are the epic
                // candidates.
                var perks = new PerkController {Perks = new List<IPerk> {new CannonUpDamage10Perk(), epic, new SpacecraftUpHealth30Perk()}};
                perks.EnsurePerks();
                var cartridges = new CartdridgeController
                {
                    MetricsController = data.Metrics,
                    PerkController = perks,
                    ConsumableController = new ConsumableController {Consumables = new List<IConsumable> {new SpacecraftShieldConsumable()}}
                };
                // Load runs only after all three controllers are set.
                cartridges.Load();

                var cartridge = cartridges.AddCartdridgeOfType(CartridgeRarity.Epic);

                Assert.Equal(CartridgeType.Perk, cartridge.Type);
                Assert.Equal(CartridgeRarity.Epic, cartridge.Rarity);
                // Either epic perk is accepted, since which one is drawn is not fixed. The health
                // perk's id is compared as its type name.
                Assert.Contains(cartridge.RewardType, new[] {epic.Id, typeof(SpacecraftUpHealth30Perk).Name});
                Assert.Contains(cartridge, data.Metrics.Metrics.PlayerMetrics.AvailableCartridges);

                cartridges.ActivateCartdridge(cartridge, 1);

                Assert.Single(perks.ActivePerks);
                Assert.Equal(cartridge.RewardType, perks.ActivePerks[0].Id);
                // Activation removes the cartridge from the stored metrics.
                Assert.Empty(data.Metrics.Metrics.PlayerMetrics.AvailableCartridges);
            }
        }
    }
}
