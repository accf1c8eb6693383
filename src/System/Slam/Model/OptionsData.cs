using Assets.Scripts.System.Models;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// The player's options and what the profile has unlocked: difficulty, damage multiplier,
    /// audio levels, the unlocked modes and the downloadable content found installed.
    /// </summary>
    public class OptionsData
    {
        public OptionsData()
        {
            GlassCannonMultiplier = 1;
        }

        public GameDifficulty Difficulty { get; set; }

        /// <summary>
        /// Multiplies all damage dealt and taken; 1 leaves it unchanged.
        /// </summary>
        public int GlassCannonMultiplier { get; set; }

        public AudioData AudioData { get; set; }

        public bool IsGoldUiEnabled { get; set; }
        public bool LostFormations { get; set; }
        public bool IsEndlessUnlocked { get; set; }
        public bool IsLostFormationsUnlocked { get; set; }

        public bool IsGoldDlcUnlocked { get; set; }
        public bool IsExtraSpacecraftsDlcUnlocked { get; set; }
        public bool IsOstUnlocked { get; set; }
        public bool IsGoldDlcConsumablesOffered { get; set; }
        public bool IsExtraSpacecraftDlcConsumablesOffered { get; set; }
    }
}
