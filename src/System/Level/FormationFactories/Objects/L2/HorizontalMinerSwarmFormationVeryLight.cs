/*
 * Supplies a small miner swarm to HorizontalMinionSwarmFormationBase, spawning from the wide right
 * and left sides. It passes FormationHelpers.NoLevel instead of a level number. It also overrides
 * GetRotation so that each spacecraft, after the base handling, gets an automatic weapon loadout
 * and a firing setup applied directly.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class HorizontalMinerSwarmFormationVeryLight : HorizontalMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 5 miners per area, a spawning rate of 0.6 and the level-two
        /// firing setup. GetRotation below then applies a level-three firing setup to each
        /// spacecraft.
        /// </summary>
        public HorizontalMinerSwarmFormationVeryLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration()
                                                                   {
                                                                       NumberOfMinionsPerArea = 5
                                                                       ,
                                                                       SpawningRate = 0.6f
                                                                       ,
                                                                       SpawningAreas = new[]
                                                                                       {
                                                                                           SpawningAreas.WideRightSide,
                                                                                           SpawningAreas.WideLeftSide,
                                                                                       }
                                                                       ,
                                                                       EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                                                                       ,EnemySubModel = EnemySubModel.Miner
                                                                   })
        {
        }

        /// <summary>
        /// Each spacecraft passed in goes through the base logic first, then
        /// WeaponController.ApplyAutoLoadout, then ApplyFiringConfiguration. Keep this order when
        /// editing.
        /// </summary>
        protected override void GetRotation(Spacecraft spacecraft)
        {
            base.GetRotation(spacecraft);
            WeaponController.ApplyAutoLoadout(spacecraft);
            // A new FormationConfiguration carrying LevelThreeFiringConfig is passed here instead
            // of this swarm's own LevelTwoFiringConfig. It is passed together with default
            // FormationAutoConfigOptions and null as the last argument.
            ApplyFiringConfiguration(spacecraft, new FormationConfiguration() { EnemyFiringConfiguration=FormationConfiguration.LevelThreeFiringConfig}, new FormationAutoConfigOptions(), null);
        }
    }
}
