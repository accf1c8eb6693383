/*
 * Sets up AttractersOnTopAndClassicWaveAggregatorBase with arguments 4 and 0 and the level-two
 * firing configuration. The class adds nothing else.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class AttractersOnTopAndClassicWaveEasy : AttractersOnTopAndClassicWaveAggregatorBase
    {
        public AttractersOnTopAndClassicWaveEasy() : base(4, 0, FormationConfiguration.LevelTwoFiringConfig)
        {
        }
    }
}
