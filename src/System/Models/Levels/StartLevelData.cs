/*
 * Level state data carrying the level configuration at start.
 */
namespace Assets.Scripts.System.Models.Levels
{
    public class StartLevelData : ILevelStateData
    {
        public LevelConfiguration Configuration { get; set; }
    }
}
