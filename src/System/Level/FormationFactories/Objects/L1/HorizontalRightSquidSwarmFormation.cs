/*
 * Sends 18 Simple-model Vomiter units from the wide right side at SpawningRate 1.4 and Speed 1.5,
 * using LevelSixFiringConfig. Each unit is armed with a SquidGoo weapon once the formation is
 * ready.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalRightSquidSwarmFormation : HorizontalMinionSwarmFormationBase
    {
        public HorizontalRightSquidSwarmFormation() : base(1, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 18,
            SpawningRate = 1.4f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
            },
            EnemyFiringConfiguration =
                Model.FormationConfiguration.LevelSixFiringConfig,
            EnemyModel = EnemyModel.Simple,
            EnemySubModel = EnemySubModel.Vomiter,
            Speed = 1.5f
        })
        {
        }

        /// <summary>
        /// Loadouts are set before base.OnFormationReady runs, so the base sees the goo-armed
        /// ships. GetNewWeapon is called once per spacecraft, the 5.5 range is set on each returned
        /// projectile, and any earlier loadout is replaced.
        /// </summary>
        protected override void OnFormationReady(IEnumerable<Spacecraft> spacecrafts)
        {
            foreach (var spacecraft in spacecrafts)
            {
                var goo = WeaponController.GetNewWeapon("SquidGoo");
                goo.Projectile.Range = 5.5f;
                spacecraft.Loadout = new Loadout(goo);
            }
            
            base.OnFormationReady(spacecrafts);
        }
    }
}
