/*
 * Binds JSON storage of weapon arrays to the Data/Weapons/ path passed to the base class.
 */
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Storage
{
    public class WeaponStorage : TextAssetJsonStorage<Weapon[]>
    {
        public WeaponStorage()
            : base("Data/Weapons/")
        {
        }
    }
}
