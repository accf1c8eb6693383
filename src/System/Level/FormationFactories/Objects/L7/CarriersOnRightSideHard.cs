/*
 * Tunes the right-side carrier base for level 7: two carriers, each releasing four spacecraft 0.5
 * seconds apart every 7 seconds, with MaxY 0.8.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class CarriersOnRightSideHard : CarriersOnRightSideBase
    {
        public CarriersOnRightSideHard() : base(7)
        {
            NumberOfSpacecrafts = 4;
            MaxY = 0.8f;
            Count = 2;
            SpawningInterval = 7f;
            SpawnIntervalBetweenSpacecrafts = 0.5f;
        }
    }
}
