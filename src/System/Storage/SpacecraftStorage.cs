/*
 * Binds JSON storage of spacecraft arrays to the Data/Spacecrafts/ path passed to the base class.
 */
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Storage
{
    public class SpacecraftStorage : TextAssetJsonStorage<Spacecraft[]>
    {
        public SpacecraftStorage()
            : base("Data/Spacecrafts/")
        {
        }
    }
}
