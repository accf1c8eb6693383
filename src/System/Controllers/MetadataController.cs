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
        /// Rates the ships a player can fly (playable, lost and DLC ones) against the lowest
        /// health, speed and ram among them, so the weakest in each stat sets that stat's baseline.
        /// </summary>
        public void Load()
        {
            var rated = SpacecraftController.GetPlayableSpacecrafts()
                .Union(SpacecraftController.GetLostSpacecrafts())
                .Union(SpacecraftController.GetDlcSpacecrafts())
                .ToList();
            SpacecraftController.CalculateRelativePower(
                rated.Min(s => s.VirtualHealth),
                rated.Min(s => s.InitialSpeed ?? s.Speed),
                rated.Min(s => s.Ram));
        }
    }
}
