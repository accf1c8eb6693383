/*
 * Gives the inherited repeating-kamikaze logic a schedule of six kamikaze groups from mixed sides
 * and corners, all moving at speed 5.5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class KamikazeFromFrontTrapFormation : RepeatingKamikazesBase
    {
        /// <summary>
        /// The groups add up to 6 + 6 + 4 + 4 + 5 + 4 = 29 kamikazes. The first two groups use the
        /// shortest per-kamikaze delay, 0.02, and one group delay is 0.
        /// </summary>
        public KamikazeFromFrontTrapFormation() : base(3, new RepeatingKamikazesConfig
        {
            InitialDelay = 0,
            GroupSpawnDelay = new[] { 0.7f,2f,0,2f,4f },
            KamikazeSpawnDelay = new[] { 0.02f, 0.02f, 0.1f, 0.1f, 0.1f, 0.25f },
            KamikazesInGroup = new[] { 6,6,4,4,5,4 },
            SpawningArea = new[] { SpawningAreas.RightLowerSide, SpawningAreas.LowerLeftSide, SpawningAreas.RightUpperSide, SpawningAreas.UpperRightSide, SpawningAreas.WideLeftSide, SpawningAreas.WideRightSide },
            KamikazeSpeed = 5.5f
        })
        {
        }
    }
}
