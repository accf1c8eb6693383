/*
 * Configures RepeatingKamikazesBase with no initial delay and kamikaze speed 7. The per-group
 * arrays set spawn timing, group size and spawning area.
 */
using Assets.Scripts.System.Pathing;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class OnlyKamikazesFromAllSidesFormation : RepeatingKamikazesBase
    {
        /// <summary>
        /// Areas cycle right, left, wide upper and wide lower three times. The first eight groups
        /// hold 2 kamikazes spaced 0.6 apart, and the last four hold 3 spaced 0.25 apart. Group
        /// delays are 0.6 except 4 and 6 at the fourth and eighth entries and 0.1 at the end.
        /// </summary>
        public OnlyKamikazesFromAllSidesFormation()
            : base(3, new RepeatingKamikazesConfig
            {
                InitialDelay = 0f,
                GroupSpawnDelay = new[] { 0.6f, 0.6f, 0.6f, 4f, 0.6F, 0.6F, 0.6F, 6f, 0.1F, 0.1F, 0.1F},
                KamikazeSpawnDelay = new[] { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.25f,0.25f,0.25f,0.25f },
                KamikazesInGroup = new[] { 2, 2, 2, 2, 2, 2, 2, 2,3,3,3,3 },
                SpawningArea = new[] { SpawningAreas.RightSide,SpawningAreas.LeftSide,SpawningAreas.WideUpperSide,SpawningAreas.WideLowerSide,
                    SpawningAreas.RightSide,SpawningAreas.LeftSide,SpawningAreas.WideUpperSide,SpawningAreas.WideLowerSide,
                    SpawningAreas.RightSide, SpawningAreas.LeftSide, SpawningAreas.WideUpperSide, SpawningAreas.WideLowerSide
                 },
                 KamikazeSpeed = 7
            })
        {

        }
    }
}
