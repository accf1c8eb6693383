/*
 * Checks which info zone WeaponCatchableView selects when the ship enters two overlapping zones
 * and then leaves one. The pickup is built in an Endless scene with its Text, slot and key
 * objects.
 */
using System.Reflection;
using Assets.Scripts.Scenes.Endless;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Level
{
    public class WeaponCatchableTests
    {
        [Fact]
        public void LeavingTheSecondOfTwoSlotZonesSelectsTheZoneTheShipIsStillIn()
        {
            Player.Reset();
            WeaponCatchableView pickup = null;
            Player.RegisterScene("Endless", () =>
            {
                pickup = new GameObject("pickup").AddComponent<WeaponCatchableView>();
                pickup.Name = new GameObject("name").AddComponent<Text>();
                pickup.Slot = new GameObject("slot");
                pickup.Key = new GameObject("key");
            });
            Player.LoadScene("Endless");

            // The zones overlap: the ship enters the top one, then the bottom one, and leaves the bottom one.
            pickup.ShowInfo(0);
            pickup.ShowInfo(1);
            pickup.HideInfo(1);

            // _currIdx is private, so it is read by reflection; renaming the field breaks this
            // test.
            Assert.Equal(0, typeof(WeaponCatchableView).GetField("_currIdx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pickup));
            Assert.True(pickup.Slot.activeSelf);
        }
    }
}
