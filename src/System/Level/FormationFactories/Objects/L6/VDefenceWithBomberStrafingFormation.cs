/*
 * Creates a formation where one strafing bomber is the mother and a transient V-shaped spacecraft
 * group is the spawner. The constructor fixes the firing configuration to LevelFourFiringConfig.
 * CreateFormation builds the bomber from its injected factory, sets a 3-second delay and creates
 * the runtime formation with fresh default options. SetWeapons balances every spacecraft of a
 * given spawner without touching health.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class VDefenceWithBomberStrafingFormation : RuntimeMotherFormationFactoryBase
    {
        [Inject] public FollowBallBomberStrafing1BomberFormation FollowBallBomberStrafing1BomberFormation { get; set; }
        [Inject] public VSpacecraftTransientFormation VSpacecraftTransientFormation { get; set; }
            
        /// <summary>
        /// Passes 6 to the runtime mother base.
        /// </summary>
        public VDefenceWithBomberStrafingFormation() : base(6)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The bomber is built with the caller's config before its flags are cleared.
            Mothers = new List<IFormationSpawner>(){ this.FollowBallBomberStrafing1BomberFormation.CreateFormation(options, config)};
            this.Spawners = new List<FormationFactoryHelpersBase>()
            {
                VSpacecraftTransientFormation
            };
            // Both flags are turned off on the caller's object. CreateRuntimeFormation below
            // receives a new options instance, not this one.
            config.SetEnemyFiringConfiguration = false;
            config.SetWeapons = false;
            SetDelays(3f);
            return CreateRuntimeFormation(options, new FormationAutoConfigOptions()); 
        }

        /// <summary>
        /// Runs Balance on each spacecraft of the spawner with SetHealth off, then returns the same
        /// spawner.
        /// </summary>
        public IFormationSpawner SetWeapons(IFormationSpawner s, LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            config.SetHealth = false;
            foreach (var spacecraft in s.GetSpacecrafts())
            {
                Balance(options, spacecraft, config);
            }

            // SetHealth is set to true afterwards regardless of its earlier value. If Balance
            // throws, it stays false.
            config.SetHealth = true;

            return s;
        }
    }
}
