/*
 * Builds the spacecraft catalogue from a player profile and checks what it reports. LoadCatalogue
 * links a metrics controller, a StellarNet controller and a spacecraft controller, then loads the
 * spacecraft controller before the StellarNet one. One test unlocks Corvette on a new profile and
 * checks the unlocked ships, the enemy lookup, the slot counts and that a new ship is a separate
 * instance. The other sets the best wave to 50 and checks that the lost ship then joins the lost
 * list with its prefab, health and extra flag.
 */
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.Storage;
using Xunit;

namespace Tests.Models
{
    public class ShipCatalogueTests
    {
        /// <summary>
        /// The StellarNet and spacecraft controllers each hold a reference to the other, so the
        /// back reference is assigned only after both objects exist.
        /// </summary>
        private static SpacecraftController LoadCatalogue(MetricDatabase profile)
        {
            var metrics = new MetricsController { Metrics = profile };
            var stellarNet = new StellarNetController { MetricsController = metrics };
            var spacecrafts = new SpacecraftController { Data = new SpacecraftStorage(), StellarNetController = stellarNet };
            stellarNet.SpacecraftController = spacecrafts;

            // Spacecrafts load first and StellarNet second; the returned controller is read only
            // after both loads have run.
            spacecrafts.Load();
            stellarNet.Load();
            return spacecrafts;
        }

        [Fact]
        public void CatalogueLoadsWithTheProfilesUnlocks()
        {
            var profile = new MetricDatabase();
            profile.PlayerMetrics.Unlock("Corvette");

            var spacecrafts = LoadCatalogue(profile);

            // A new profile already has Mole and Lotus unlocked, and the Corvette unlock is listed
            // after them in that order.
            Assert.Equal(new[] { "Mole", "Lotus", "Corvette" }, spacecrafts.GetUnlockedSpacecrafts().Select(s => s.Name));
            Assert.Contains(spacecrafts.GetEnemies(EnemyModel.Simple, EnemySubModel.Minion), s => s.Name == "BulletMinion");
            var mole = spacecrafts.GetNewSpacecraft("Mole");
            // GetNewSpacecraft hands back a different object from the catalogue entry of the same
            // name, so changes to it stay off the catalogue.
            Assert.NotSame(spacecrafts.GetAllSpacecrafts().First(s => s.Name == "Mole"), mole);
            Assert.Equal(3, mole.Slots.Count);
            Assert.Equal(3, spacecrafts.GetNumberOfSlots("Mole"));
            // With MaxWave left at its default, no lost ship is listed.
            Assert.Empty(spacecrafts.GetLostSpacecrafts());
        }

        [Fact]
        public void LostEagleJoinsAfterWaveFifty()
        {
            var profile = new MetricDatabase();
            // 50 is the wave this test treats as reaching the threshold the test name gives.
            profile.PlayerMetrics.MaxWave = 50;

            // Assert.Single fails unless exactly one lost ship is listed, and returns that ship.
            var lostEagle = Assert.Single(LoadCatalogue(profile).GetLostSpacecrafts());

            Assert.Equal("Lost Eagle", lostEagle.Name);
            Assert.Equal("Eagle", lostEagle.PrefabName);
            Assert.Equal(1f, lostEagle.Health);
            Assert.True(lostEagle.IsExtraDlc);
        }
    }
}
