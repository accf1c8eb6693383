/*
 * Configures a level-1 formation of twenty Simple-model enemies with the Vomiter sub-model for the
 * random linear path base. The constructor builds one FormationConfiguration and assigns it to the
 * inherited FormationConfiguration property. It moves at half the target speed of the miner and
 * minion variants.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using strange.extensions.context.api;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class SquidWithRandomLinearPathFormation : SpacecraftsWithRandomLinearPathFormationBase
    {
        /// <summary>
        /// Passes 1 and false to the base constructor, matching the other full-size random linear
        /// path formations in this folder.
        /// </summary>
        public SquidWithRandomLinearPathFormation()
            : base(1, false) 
        {

            // Twenty enemies at target speed 2, spaced by a 0.3 spawn interval. They use the
            // level-four firing setup while the level argument is 1.
            var config = new FormationConfiguration
                         {
                             Count = 20
                             ,
                             EnemyModel = EnemyModel.Simple
                             ,
                             EnemySubModel = EnemySubModel.Vomiter
                             ,
                             TargetSpeed = 2
                             ,
                             SpawnInterval = 0.3f
                             ,
                             EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
                         };
            // C# runs the base constructor first, so this assignment overrides whatever the base
            // stored here.
            FormationConfiguration = config;
        }
    }
}
