/*
 * Level state data holding the single wave of a boss level.
 */
using Assets.Scripts.System.Models.Waves;

namespace Assets.Scripts.System.Models.Levels
{
    public class BossLevelData : ILevelStateData
    {
        public Wave Wave { get; set; }
    }
}
