/*
 * Hands a fixed schedule of kamikaze groups, most entering from the right, to the inherited
 * repeating-kamikaze logic, which does all the spawning.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class OnlyKamikazesFromRightFormationEasy : RepeatingKamikazesBase
    {
        /// <summary>
        /// Group sizes add up to 10 + 10 + 13 + 8 + 8 = 49 kamikazes. The size, per-kamikaze delay
        /// and area arrays hold five entries each, while GroupSpawnDelay holds four;
        /// KamikazeFromFrontTrapFormation keeps the same one-fewer pattern.
        /// </summary>
        public OnlyKamikazesFromRightFormationEasy() : base(
            2,
            new RepeatingKamikazesConfig
            {
                InitialDelay = 0,
                GroupSpawnDelay = new float[] { 2.5f, 2.5f, 2.5f, 0f },
                KamikazeSpawnDelay = new float[] { 0.7f, 0.7f, 0.6f, 0.5f, 0.5f },
                KamikazesInGroup = new int[] { 10, 10, 13, 8, 8 },
                SpawningArea = new SpawningAreas[] { SpawningAreas.RightSide, SpawningAreas.RightSide, SpawningAreas.RightSide, SpawningAreas.UpperRightSide, SpawningAreas.LowerRightSide },
                KamikazeSpeed = 6f
            })
        {
        }
    }
}
