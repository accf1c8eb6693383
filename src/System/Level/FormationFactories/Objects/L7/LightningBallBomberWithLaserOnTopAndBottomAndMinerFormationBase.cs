/*
 * Extends the lightning-ball bomber with top lasers by adding a very light horizontal miner swarm
 * and a three-element laser on the bottom left. The override lets the base build its spawner list
 * first, appends the two extra spawners, and resets delays to 3. The Normal subclass fixes one
 * bomber with randomized idle and firing periods.
 */
using System;
using Assets.Scripts.System.Level.FormationFactories.Objects.L2;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Random = UnityEngine.Random;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    /// <summary>
    /// The constructor is protected, so instances come only from subclasses such as the Normal
    /// class below.
    /// </summary>
    public class LightningBallBomberWithLaserOnTopAndBottomAndMinerFormationBase : LightningBallBomberWithLaserOnTopFormationBase
    {
        [Inject]
        public HorizontalLaser3ElementsBottomLeftFormation HorizontalLaser3ElementsBottomLeftFormation { get; set; }

        [Inject] public HorizontalMinerSwarmFormationVeryLight HorizontalMinerSwarmFormationVeryLight { get; set; }

        protected LightningBallBomberWithLaserOnTopAndBottomAndMinerFormationBase(int minLevel, int nrOfBombers, EnemyFiringConfiguration bomberFireConfig) 
            : base(minLevel, nrOfBombers, bomberFireConfig)
        {
        }

        protected override void SetSpawpnersAndDelays()
        {
            // Must run first. The two Add calls need the Spawners list the base sets up.
            base.SetSpawpnersAndDelays();
            Spawners.Add(HorizontalMinerSwarmFormationVeryLight);
            Spawners.Add(HorizontalLaser3ElementsBottomLeftFormation);
            // Called after both additions, so it runs once the spawner list has its final members.
            SetDelays(3);
        }
    }
    
    /// <summary>
    /// Level 7 with one bomber. It idles 2 to 3 seconds and fires single shots every 0.5 to 1.5
    /// seconds.
    /// </summary>
    public class LightningBallBomberWithLaserOnTopAndBottomAndMinerFormationNormal : LightningBallBomberWithLaserOnTopAndBottomAndMinerFormationBase
    {
        public LightningBallBomberWithLaserOnTopAndBottomAndMinerFormationNormal() : base(7, 1, new EnemyFiringConfiguration()
        {
            IdleTime = new Interval(2f, 3f),
            FireSingle = true,
            FirePeriod = new Interval(0.5f, 1.5f)
        })
        {
        }
    }
}
