/*
 * Checks SelectionViewModel's RAM budget with a selected slot, 10 RAM and 2 free slots. A weapon
 * needing 12 is refused and leaves the slot empty. A weapon needing 6 is installed, which leaves 4
 * RAM and 1 slot. A 10 RAM weapon then replaces it: the 6 is refunded and then 10 are spent, which
 * leaves 0, and the slot count stays at 1. Installing the view model's EmptySlot weapon clears the
 * slot and gives back 10 RAM and the slot.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.ViewModels;
using Xunit;

namespace Tests.Screens
{
    public class SelectionViewModelTests
    {
        [Fact]
        public void WeaponIsInstalledOnlyWithinTheRamLeft()
        {
            // The selected slot is one of two slots, and AvailableSlots starts at 2 to match them.
            var slot = new WeaponSlot { Slot = new Slot() };
            var viewModel = new SelectionViewModel
            {
                WeaponSlots = new ObservableList<WeaponSlot> { slot, new WeaponSlot { Slot = new Slot() } },
                AvailableRam = 10,
                AvailableSlots = 2,
                SelectedSlot = slot
            };
            // EmptySlot is set outside the initializer and is later passed to InstallWeapon to
            // clear the slot.
            viewModel.EmptySlot = new Weapon();

            // 12 is more than the 10 RAM left, so the install is refused and nothing changes.
            Assert.False(viewModel.InstallWeapon(new Weapon { Ram = 12 }));
            Assert.Null(slot.Weapon);
            Assert.False(viewModel.HasInstalledWeapons);

            Assert.True(viewModel.InstallWeapon(new Weapon { Ram = 6 }));
            Assert.Equal(4, viewModel.AvailableRam);
            Assert.Equal(1, viewModel.AvailableSlots);
            Assert.True(viewModel.HasInstalledWeapons);

            // A swap is paid with the refund of the weapon it replaces.
            Assert.True(viewModel.InstallWeapon(new Weapon { Ram = 10 }));
            Assert.Equal(0, viewModel.AvailableRam);

            // Installing EmptySlot empties the slot and refunds the 10 RAM that was in use.
            Assert.True(viewModel.InstallWeapon(viewModel.EmptySlot));
            Assert.Null(slot.Weapon);
            Assert.Equal(10, viewModel.AvailableRam);
            Assert.Equal(2, viewModel.AvailableSlots);
        }
    }
}
