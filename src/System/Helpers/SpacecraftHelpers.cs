using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Helpers
{
    public static class SpacecraftHelpers
    {
        /// <summary>
        /// Sets the health, the maximum and the initial health alike.
        /// </summary>
        public static void SetHealth(this Spacecraft spacecraft, float health)
        {
            spacecraft.InitialHealth = health;
            spacecraft.MaxHealth = health;
            spacecraft.Health = health;
        }

        /// <summary>
        /// Places the weapon mounts for a ship drawn at the given scale. Calling it again with
        /// another scale replaces the earlier one.
        /// </summary>
        public static void ScaleSlots(Spacecraft spacecraft, float scale)
        {
            foreach (var slot in spacecraft.Slots)
            {
                slot.Scale = scale;
            }
        }

        /// <summary>
        /// The ships allowed in the scenery.
        /// </summary>
        public static IEnumerable<Spacecraft> FilterForbiddenSceneries(this IEnumerable<Spacecraft> spacecrafts, SceneryType sceneryType)
        {
            return spacecrafts.Where(s => s.EnemyConfiguration == null
                                          || s.EnemyConfiguration.ForbiddenSceneries == null
                                          || !s.EnemyConfiguration.ForbiddenSceneries.Contains(sceneryType));
        }

        /// <summary>
        /// The stage a boss is in when its stages take the given fractions of its initial health
        /// in turn: the first stage whose share of the lost health is not yet used up.
        /// </summary>
        public static int GetStage(Spacecraft boss, float[] stages)
        {
            if (stages == null || stages.Length == 0 || boss.InitialHealth == null || boss.InitialHealth.Value <= 0) return 0;

            var lost = 1f - boss.Health / boss.InitialHealth.Value;
            var cumulated = 0f;
            for (var i = 0; i < stages.Length; i++)
            {
                cumulated += stages[i];
                if (lost < cumulated) return i;
            }
            return stages.Length - 1;
        }
    }
}
