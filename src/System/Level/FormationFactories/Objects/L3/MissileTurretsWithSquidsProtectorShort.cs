/*
 * Supplies the turrets for MissileTurretsWithSquidsProtectorShortFormationBase, whose constructor
 * gets 3. GetTurrets is overridden to return one spawner built by the injected
 * Aiming2Missile1Homing1TurretsOnRightSide factory.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;


namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class MissileTurretsWithSquidsProtectorShort:MissileTurretsWithSquidsProtectorShortFormationBase
    {
        public MissileTurretsWithSquidsProtectorShort()
            : base(3)
        {
        }
        [Inject]
        public Aiming2Missile1Homing1TurretsOnRightSide TurretFormation { get; set; }


        /// <summary>
        /// Each call creates a new one-element list, so the base always receives exactly one turret
        /// spawner. TurretFormation must be set before this runs.
        /// </summary>
        protected override List<IFormationSpawner> GetTurrets(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new List<IFormationSpawner>
            {
                TurretFormation.CreateFormation(options,config)
            };
        }
    }
}
