/*
 * Sets up the easiest kamikaze formation: single kamikazes with no spawn delays, drawn from four
 * spawning areas, with no minimum level.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class KamikazeSingleFormationEasy : RepeatingKamikazesBase
    {
        public KamikazeSingleFormationEasy() : base(
            -1,
            new RepeatingKamikazesConfig
            {
                InitialDelay = 0,
                GroupSpawnDelay = new float[1],
                KamikazeSpawnDelay = new float[1],
                KamikazesInGroup = new[] { 1 },
                SpawningArea = new[]
                {
                    SpawningAreas.RightSide,
                    SpawningAreas.LeftSide,
                    SpawningAreas.WideUpperSide,
                    SpawningAreas.WideLowerSide
                },
                KamikazeSpeed = 5f
            })
        {
        }
    }
}
