using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model
{
    /// <summary>
    /// A slot of a ship with the weapon installed in it (null when empty). IsOriginal marks the
    /// slots the ship was built with.
    /// </summary>
    public class WeaponSlot : ObservableObject
    {
        public const string WeaponPropertyName = "Weapon";

        private Weapon _weapon;

        public Slot Slot { get; set; }

        public bool IsOriginal { get; set; }

        public Weapon Weapon
        {
            get { return _weapon; }
            set
            {
                if (_weapon == value) return;
                _weapon = value;
                RaisePropertyChanged(WeaponPropertyName);
            }
        }
    }
}
