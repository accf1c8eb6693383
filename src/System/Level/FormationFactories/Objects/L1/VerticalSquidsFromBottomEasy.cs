/*
 * Supplies a fixed SquidFormationConfiguration to SquidFormationBase for a level-1 vertical
 * formation. The formation starts at ScreenHelpers.BottomRightDownSpawnPoint. The type has no
 * members beyond its constructor.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class VerticalSquidsFromBottomEasy : SquidFormationBase
    {
        /// <summary>
        /// Here the level 1 is the last argument, after the configuration, unlike the swarm bases,
        /// which take it first. The configuration sets 8 squids named SpaceSquid, IsVertical true,
        /// rotation 0, spawn interval 2.7, speed 2, range 20, cone angle 25 and health multiplier
        /// 1. The firing setup is built inline rather than taken from a shared level config, with
        /// FireSingle off, no initial fire delay and FirePeriod Interval(3, 1).
        /// </summary>
        public VerticalSquidsFromBottomEasy()
            : base(new SquidFormationConfiguration
                   {
                       SquidName = "SpaceSquid",
                       StartPoint = ScreenHelpers.BottomRightDownSpawnPoint,
                       Rotation = 0,
                       SpawnInterval = 2.7f,
                       TargetSpeed = 2,
                       Range = 20,
                       Quantity = 8,
                       ConeAngle = 25,
                       IsVertical = true,
                       EnemyFiringConfiguration = new EnemyFiringConfiguration()
                                                  {
                                                      FireSingle = false,
                                                      InitialFireDelay = 0,
                                                      FirePeriod = new Interval(3, 1)
                                                  },
                       HealthMultiplier = 1
                   }, 1)
        {
        }
    }
}
