using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.ViewModels;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Screens
{
    /// <summary>The ship selection and the run map, started through the host and driven by keys.</summary>
    public class RunMapTests : HostedSceneTests
    {
        private static T Get<T>()
        {
            return SceneTable.Roots.OfType<ContextViewBase>().Last(root => root).InjectionBinder.GetInstance<T>();
        }

        private static void Tap(KeyCode key, int times = 1)
        {
            for (var i = 0; i < times; i++)
            {
                Player.SetKey(key, true);
                Player.Step();
                Player.SetKey(key, false);
                Player.RunFrames(15);
            }
        }

        private static List<InputEvent> LevelInput(int before)
        {
            return InputEvent.Read(File.ReadAllLines(Runs.InputFile("level.txt"))).Where(e => e.Frame < before).ToList();
        }

        private static List<T> InScenes<T>() where T : Component
        {
            return SceneTable.Roots.Where(root => root).SelectMany(root => root.GetComponentsInChildren<T>()).ToList();
        }

        [Fact]
        public void KeysChooseTheSecondShipArmItAndStartTheMapsTopFirstLevel()
        {
            Start(Program.FirstScene);
            Program.Run(600, InputEvent.Read(File.ReadAllLines(Runs.InputFile("level.txt"))));

            var ship = Get<PlayerController>().Spacecraft;
            Assert.Equal(Get<SelectionViewModel>().AvailableSpacecrafts[1].Name, ship.Name);
            Assert.Single(ship.Arsenal, slot => slot.Weapon != null);
            var map = Get<LevelController>();
            var top = map.Map.Where(p => p.Level == 1).OrderByDescending(p => p.Position.y).First();
            Assert.Same(top, map.CompletedLevels.Single());
            Assert.Contains("+Levels", SceneChanges);
        }

        [Fact]
        public void TheMerchantKeepsTheWeaponInstalledAndSellsAnotherByKeys()
        {
            // The boot, the run's ship and weapon, up to the map's choice.
            Start(Program.FirstScene);
            var keys = InputEvent.Read(File.ReadAllLines(Runs.InputFile("level.txt"))).Where(e => e.Frame < 560).ToList();
            Program.Run(560, keys);
            var levels = Get<LevelController>();
            var bought = Get<PlayerController>().Spacecraft.Arsenal.Single(slot => slot.Weapon != null).Weapon.Name;

            // As if the level before the merchant had been played: the map offers what follows it.
            var merchant = levels.Map.Single(p => p.Item.LevelType == LevelType.Merchant);
            var before = levels.Map.First(p => p.Connections.Any(line => line.End == merchant));
            levels.CompletedLevels.Add(before);
            var next = before.Connections.Select(line => line.End).OrderByDescending(p => p.Position.y).ToList();
            Tap(KeyCode.DownArrow, next.IndexOf(merchant));
            Tap(KeyCode.Return);
            Assert.Equal(1, levels.NrOfMerchantVisits);
            Assert.False(Get<LevelManagerViewModel>().IsGraphViewFocused);

            // The second slot, the cheapest weapon, then on to the confirmation.
            Tap(KeyCode.DownArrow);
            Tap(KeyCode.Return);
            Tap(KeyCode.DownArrow);
            Tap(KeyCode.Return);
            Tap(KeyCode.RightArrow, 2);
            Tap(KeyCode.Return);

            var arsenal = Get<PlayerController>().Spacecraft.Arsenal;
            Assert.Equal(bought, arsenal[0].Weapon.Name);
            Assert.NotNull(arsenal[1].Weapon);
            Assert.True(Get<LevelManagerViewModel>().IsGraphViewFocused);
        }

        [Fact]
        public void TheMapsPointersShowTheirLevelsNames()
        {
            Start(Program.FirstScene);
            Program.Run(460, LevelInput(460));

            // The names are written on a pool thread: frames go on until every pointer shows one.
            var pointers = InScenes<LevelPointerView>();
            RunFramesUntil(() => pointers.All(pointer => !string.IsNullOrEmpty(pointer.GetComponentInChildren<Text>().text)));
            Assert.Equal(Get<LevelController>().Map.Count(), pointers.Count);
            Assert.All(pointers, pointer =>
            {
                Assert.False(string.IsNullOrEmpty(pointer.GraphPoint.Item.Name));
                Assert.Equal(pointer.GraphPoint.Item.Name, pointer.GetComponentInChildren<Text>().text);
            });
        }

        [Fact]
        public void CartridgesTurnedOnByKeysInTheSelectionGiveTheRunTheirPerkAndConsumable()
        {
            // A profile with two cartridges of a perk and one of a consumable, granted as the mission
            // rewards grant them, saved as the game saves it on quitting.
            Start(Program.FirstScene);
            Program.Run(300, new List<InputEvent>());
            var consumable = Get<ConsumableController>().Consumables.OrderBy(c => c.Rarity).ThenBy(c => c.Id).Last().Id;
            Get<CartdridgeController>().AddCartridge(CartridgeRarity.Common, 2, Get<PerkController>().GetPerk<CannonUpDamage10Perk>());
            Get<CartdridgeController>().AddCartridge(CartridgeRarity.Common, 1, Get<ConsumableController>().Consumables.Single(c => c.Id == consumable));
            Program.Close();

            // The next start, as level.txt to its weapon installed, then the cartridge page after the weapons.
            Start(Program.FirstScene);
            Program.Run(520, LevelInput(520));
            Tap(KeyCode.RightArrow);
            var rows = InScenes<CartdridgeTemplate>();
            Assert.Equal(new[] { "2", "1" }, rows.Select(row => row.Count.text));

            // Each Return steps the perk's row: one, two, then past its total off, then one again.
            Tap(KeyCode.Return, 3);
            Assert.Equal("2", rows[0].Count.text);
            Tap(KeyCode.Return);
            Assert.Equal("1/2", rows[0].Count.text);
            Tap(KeyCode.DownArrow);
            Tap(KeyCode.Return);
            Assert.Equal("1/1", rows[1].Count.text);
            Tap(KeyCode.RightArrow);
            Tap(KeyCode.Return);

            Assert.Contains(Get<PerkController>().ActivePerks, perk => perk is CannonUpDamage10Perk);
            Assert.Contains(Get<ConsumableController>().UnlockedConsumables, c => c.Id == consumable);
            Assert.Equal(1, Get<MetricsController>().Metrics.PlayerMetrics.AvailableCartridges.Single().Count);
        }
    }
}
