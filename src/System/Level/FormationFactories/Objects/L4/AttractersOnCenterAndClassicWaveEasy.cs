/*
 * Sets up AttractersOnCenterAndClassicWaveAggregatorBase with 4, 0 and level-two firing. No
 * members are added.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class AttractersOnCenterAndClassicWaveEasy : AttractersOnCenterAndClassicWaveAggregatorBase
    {
        public AttractersOnCenterAndClassicWaveEasy() : base(4, 0, FormationConfiguration.LevelTwoFiringConfig)
        {
        }
    }
}
