/*
 * Pairs a mother formation of sweeping turrets on the right with a repeating staircase formation,
 * handing both to the inherited runtime-mother machinery. When the spacecraft are ready, only the
 * turrets get extra health.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class TwoTwoTurretsOnRightSwarmsKeepComingFormation : RuntimeMotherFormationFactoryBase
    {
        [Inject]
        public TwoTwoSweepingTurretsOnRightSide TwoTwoSweepingTurretsOnRightSide { get; set; }

        [Inject]
        public StaircaseFormationEasy StarStaircaseFormationEasy { get; set; }
        [Inject]
        public StaircaseInvertedFormationEasy StaircaseInvertedFormationEasy { get; set; }

        
        public TwoTwoTurretsOnRightSwarmsKeepComingFormation() : base(2)
        {
            this.Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
            };
        }

        /// <summary>
        /// The turret factory is built into a spawner for Mothers, while StarStaircaseFormationEasy
        /// goes into Spawners as a factory. The delay of 3 is shorter than the 5.4 that the
        /// debris-flow variants use. All three are set on every call before CreateRuntimeFormation
        /// runs.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            this.Mothers = new List<IFormationSpawner> { this.TwoTwoSweepingTurretsOnRightSide.CreateFormation(options, config) };
            this.Spawners = new List<FormationFactoryHelpersBase> { this.StarStaircaseFormationEasy };
            this.SetDelays(3);
            return this.CreateRuntimeFormation(options, config);
        }

        protected override void OnFormationReady(IEnumerable<Spacecraft> spacecrafts)
        {
            // Turrets are raised by 5, and the staircase ships keep their health.
            this.IncreaseHealth(spacecrafts.Where(s => s.EnemyConfiguration.Model == Models.EnemyModel.Turret).ToList(), 5);
        }
    }
}
