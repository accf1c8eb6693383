using System.Linq;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Gives the catalogues that describe the game (the spacecraft list) to those who only read
    /// them, and rates the ships' power once the catalogue is loaded.
    /// </summary>
    public class MetadataController
    {
        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        /// <summary>
        /// Rates every playable ship against the lowest health, speed and ram among the playable
        /// ships, so the weakest in each stat sets that stat's baseline.
        /// </summary>
        public void Load()
        {
            var playable = SpacecraftController.GetPlayableSpacecrafts();
            SpacecraftController.CalculateRelativePower(
                playable.Min(s => s.VirtualHealth),
                playable.Min(s => s.InitialSpeed ?? s.Speed),
                playable.Min(s => s.Ram));
        }
    }
}
