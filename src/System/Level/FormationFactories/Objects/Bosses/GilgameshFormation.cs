/*
 * Builds the Gilgamesh boss formation for five difficulty tiers. Each Generate method creates the
 * boss model from its tier's config object, attaches the weapon state lists with GetFiringStates
 * and wraps the boss in a GilgameshSpawner. GenerateBoss has to run first, because GetFiringStates
 * writes its lists onto the boss it receives and returns that same instance. For a lost formation,
 * the tier config is swapped for hard settings that keep the tier's health. Create does none of
 * this work itself and passes the factory and options to a shared helper.
 */
using System.Collections.Generic;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class GilgameshFormation : IBossFormationFactory
    {
        /// <summary>
        /// A fixed 7 that depends on neither the options nor the tier.
        /// </summary>
        public int MinLevel => 7;

        /// <summary>
        /// Passes this factory and the options to BossFormationHelpers.GenerateBossData, with null
        /// as the third argument.
        /// </summary>
        public IFormationSpawner Create(LevelGenerationOptions options) => BossFormationHelpers.GenerateBossData(this, options, null);

        /// <summary>
        /// Returns a new boss model whose config, health, lost flag and entry path are set, but
        /// whose weapon state arrays are still unset until GetFiringStates runs.
        /// </summary>
        private Models.Bosses.Gilgamesh GenerateBoss(GilgameshConfig config, bool lostForm)
        {
            // Only Health carries over from the tier config. Example: GenerateVeryHard with a lost
            // formation passes a GilgameshVeryHard config, and this branch swaps it for a new
            // GilgameshHard that holds the very hard Health value.
            if (lostForm)
            {
                config = new GilgameshHard
                {
                    Health = config.Health
                };
            }

            // The path starts from the random helper's vector scaled by 3, so the start point
            // differs from one boss to the next. Speed is fixed at 3 for every tier.
            var boss = new Models.Bosses.Gilgamesh
            {
                Name = "Gilgamesh",
                Type = Models.SpacecraftType.Boss,
                EnemyConfiguration = new Models.EnemyConfiguration
                {
                    Path = new Pathing.BezierPath(Unity.Helpers.RandomHelpers.InsideUnitCircle() * 3),
                },
                Speed = 3,
                IsLostSpacecraft = lostForm,
                Config = config
            };

            // Sets the third waypoint after the path is built, so the path must already hold at
            // least three waypoints or the index fails. Every Gilgamesh path shares this waypoint,
            // whatever its random start.
            boss.EnemyConfiguration.Path.Waypoints[2].Position = Unity.Helpers.ScreenHelpers.MiddleBottomCloseStaticPoint;

            // Reads Health from config after any lost-form swap; the swap copied the tier's
            // health, so the value is the same either way.
            Helpers.SpacecraftHelpers.SetHealth(boss, config.Health);
            return boss;
        }

        /// <summary>
        /// BossName and BossId are both the constant "Gilgamesh".
        /// </summary>
        public string BossName => "Gilgamesh";
        public string BossId => "Gilgamesh";

        /// <summary>
        /// Mutates the given boss and returns it. Both arrays are filled for all five tiers,
        /// whatever tier config the boss was built with.
        /// </summary>
        private Models.Bosses.Gilgamesh GetFiringStates(Models.Bosses.Gilgamesh boss)
        {
            // Five lists, indexed by tier from very easy to very hard, as the comments inside
            // mark. The loop below relies on this order and count to pair each list with the
            // visible list at the same index.
            boss.GilgameshInvisibleWeaponModuleStates = new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>[]
            {
                // very easy
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword13HorizontalFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword1HorizontalThenVerticalFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword1AllSidesSlowFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInScreenCenterFiringState()
                },

                // easy
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword1HorizontalThenVerticalFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword1AllSidesSlowFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerInwardsSlowFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerInwardsFiringState()
                },

                // medium
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword1HorizontalThenVerticalFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshSword13HorizontalFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerInwardsFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerInwardsSlowFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralHorizontalAxesFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralCrossAxesFiringStateSlow(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralCrossAxesFiringStateFast(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralVerticalAxesFiringState(),
                },

                // hard
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInScreenCenterFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralHorizontalAxesFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralCrossAxesFiringStateFast(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromCenterToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromCornerToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromCornerAndCenterToPlayerQuadrantState()
                },

                // very hard
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInScreenCenterFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerInwardsFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1CircleInCenterPlayerFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralCrossAxesFiringStateFast(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.CentralCrossAxesFiringStateSlow(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromCornerAndCenterToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromCornerToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshHorizontalEdgeLaserFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshHorizontalCentralLaserFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshHorizontalAllLaserFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshVerticalEdgeLaserFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshVerticalCrossLasersFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshVerticalCrossLasersFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshVerticalCrossLasersFiringState(),
                },
            };

            // Same five-tier order as the invisible array. The very easy list is left empty, so
            // after the merge below it holds only the invisible states.
            boss.GilgameshVisibleWeaponModuleStates = new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>[]
            {
                // very easy
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                },

                // easy
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1FromGilgameshToPlayerQuadrantState()
                },

                // medium
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1FromGilgameshToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.AxeFromGilgameshToPlayerQuadrantState()
                },

                // hard
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.Sword1FromGilgameshToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.AxeFromGilgameshToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromGilgameshToPlayerQuadrantState()
                },

                // very hard
                new List<Scenes.Levels.Models.Bosses.Gilgamesh.GilgameshWeaponModuleState>
                {
                    new Scenes.Levels.Models.Bosses.Gilgamesh.AxeFromGilgameshToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.KairikenFromGilgameshToPlayerQuadrantState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.HorizontalLasersFromGilgameshFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.HorizontalLasersFromGilgameshFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.VerticalLasersFromGilgameshFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.VerticalLasersFromGilgameshFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.LaserCrossFromGilgameshFiringState(),
                    new Scenes.Levels.Models.Bosses.Gilgamesh.LaserCrossFromGilgameshFiringState()
                },
            };

            // Appends each tier's invisible states to the visible list of the same tier, so every
            // visible list ends up with both kinds. Resulting sizes: very easy 0+4=4, easy 1+5=6,
            // medium 2+8=10, hard 3+7=10, very hard 8+14=22. AddRange copies references, so the
            // same state objects appear in both arrays, and repeated entries stay repeated. The
            // bound is the visible array's length, so the invisible array needs at least as many
            // lists.
            for (var i = 0; i < boss.GilgameshVisibleWeaponModuleStates.Length; i++)
            {
                boss.GilgameshVisibleWeaponModuleStates[i].AddRange(boss.GilgameshInvisibleWeaponModuleStates[i]);
            }

            // Returns the instance passed in; callers that reassign the result get the same object
            // back.
            return boss;
        }

        /// <summary>
        /// All five Generate methods differ only in the config class they pass. The lost-form
        /// choice comes from options.IsLostFormation.
        /// </summary>
        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var boss = this.GenerateBoss(new GilgameshVeryEasy(), options.IsLostFormation);
            // Must follow GenerateBoss, since the firing states are assigned onto the boss created
            // there.
            boss = this.GetFiringStates(boss);
            return new System.Level.FormationsSpawner.GilgameshSpawner(boss);
        }

        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var boss = this.GenerateBoss(new GilgameshEasy(), options.IsLostFormation);
            boss = this.GetFiringStates(boss);
            return new System.Level.FormationsSpawner.GilgameshSpawner(boss);
        }

        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var boss = this.GenerateBoss(new GilgameshMedium(), options.IsLostFormation);
            boss = this.GetFiringStates(boss);
            return new System.Level.FormationsSpawner.GilgameshSpawner(boss);
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // With a lost formation, the swap replaces this GilgameshHard with another
            // GilgameshHard holding the same Health, so the lost flag is the main difference from
            // the normal form.
            var boss = this.GenerateBoss(new GilgameshHard(), options.IsLostFormation);
            boss = this.GetFiringStates(boss);
            return new System.Level.FormationsSpawner.GilgameshSpawner(boss);
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // A lost very hard boss runs on hard settings with very hard health. Its firing state
            // lists are identical to those of every other tier.
            var boss = this.GenerateBoss(new GilgameshVeryHard(), options.IsLostFormation);
            boss = this.GetFiringStates(boss);
            return new System.Level.FormationsSpawner.GilgameshSpawner(boss);
        }
    }
}
