/*
 * Chooses the spacecraft for an enemy formation and tunes each one to the current level and
 * difficulty. Subclasses get fresh spacecraft from GetEnemies, GetMinions, GetSpacecrafts or the
 * copy helpers, give them paths (for example with GetStaticSpacecraftsOnTheRightSide), and then
 * run Balance on each one. Balance applies the loadout, then the firing timing, then the health.
 * FormationConfiguration is state shared by all of these: a non-empty OverrideEnemyName
 * short-circuits GetEnemies, GetMinions and GetSpacecrafts, and its model and firing settings feed
 * minion choice and balancing. The FormationAutoConfigOptions flags decide which balancing steps
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class FormationFactoryHelpersBase : IFormationFactory
    {
        /// <summary>
        /// These services are set through the Inject attribute, not by the empty constructor, so
        /// they are null until injection has run. Every helper that builds a spacecraft goes
        /// through SpacecraftController.
        /// </summary>
        [Inject]
        public SpacecraftController SpacecraftController { get; set; }
        [Inject]
        public WeaponController WeaponController { get; set; }
        [Inject]
        public PathFactory PathFactory { get; set; }
        /// <summary>
        /// Multipliers for projectile damage, speed and fire rate in ApplyLoadout. ApplyHealth uses
        /// easyPercentage for Easy but a fixed 1.1 for Hard.
        /// </summary>
        private const float easyPercentage = 0.7f;
        private const float hardPercentage = 1.3f;
        /// <summary>
        /// Weapon type and subtype a minion must carry on levels 1 to 4, read by GetMinions at
        /// index Level - 1. Level 1 takes Cannon/Wonky and level 4 takes Missile/Torpedo; from
        /// level 5 on, no weapon filter applies.
        /// </summary>
        private readonly IoTuple<WeaponType, WeaponSubType>[] _minionSelectionParams = new IoTuple<WeaponType, WeaponSubType>[]
        {
            new IoTuple<WeaponType, WeaponSubType>(WeaponType.Cannon, WeaponSubType.Wonky),
            new IoTuple<WeaponType, WeaponSubType>(WeaponType.Cannon, WeaponSubType.None),
            new IoTuple<WeaponType, WeaponSubType>(WeaponType.Cannon, WeaponSubType.Shotgun),
            new IoTuple<WeaponType, WeaponSubType>(WeaponType.Missile, WeaponSubType.Torpedo)
        };
        protected FormationFactoryHelpersBase()
        {
        }

        public abstract IFormationSpawner Create(LevelGenerationOptions options);

        public abstract IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config);

        public int MinLevel { get; protected set; }

        /// <summary>
        /// Per-formation settings: an override enemy name, the model and submodel used for minions,
        /// and the firing configuration that ApplyFiringConfiguration copies onto ships.
        /// </summary>
        public FormationConfiguration FormationConfiguration { get; set; }

        private const float doublePercentage = 2.0f;


        /// <summary>
        /// Draws a value between FormationLevelInterval.Start and End and raises anything at or
        /// below 1 to 1, so the result never lowers difficulty. For example, a draw of 0.8 gives
        /// 1.0 and a draw of 1.6 stays 1.6.
        /// </summary>
        protected float GetDifficultyMultiplier(LevelGenerationOptions options)
        {
            var randomFormationDif = RandomHelpers.Range(options.FormationLevelInterval.Start, options.FormationLevelInterval.End);
            return randomFormationDif > 1.0f ? randomFormationDif : 1.0f;
        }
        /// <summary>
        /// Returns spacecraftCount new spacecraft of the given model and submodel, or copies of the
        /// override enemy when one is set.
        /// </summary>
        protected List<Spacecraft> GetEnemies(LevelGenerationOptions options, EnemyModel model, EnemySubModel subModel = EnemySubModel.None, int spacecraftCount = 10)
        {
            if (FormationConfiguration != null && !string.IsNullOrEmpty(FormationConfiguration.OverrideEnemyName))
            {
                return CreateNewSpacecraftsOf(FormationConfiguration.OverrideEnemyName, spacecraftCount);
            }
            ApplyChangedBaseOnEnemies(options, model, subModel);
            // Ships forbidden in the level's scenery are dropped first. Take then bounds the
            // shuffled sequence to spacecraftCount entries, and each pick becomes a new spacecraft
            // built from its name.
            return SpacecraftController.GetEnemies(model, subModel).FilterForbiddenSceneries(options.SceneryType).InfiniteShuffle().Take(spacecraftCount).Select(s => SpacecraftController.GetNewSpacecraft(s.Name)).ToList();
        }
        /// <summary>
        /// With an override name set, returns exactly one ship. Otherwise returns every allowed
        /// ship of the chosen model, not a fixed count.
        /// </summary>
        protected List<Spacecraft> GetMinions(LevelGenerationOptions options)
        {
            if (FormationConfiguration != null && !string.IsNullOrEmpty(FormationConfiguration.OverrideEnemyName))
            {
                return CreateNewSpacecraftsOf(FormationConfiguration.OverrideEnemyName, 1);
            }
            var model = EnemyModel.Simple;
            var subModel = EnemySubModel.Minion;
            // The defaults Simple and Minion are replaced only by non-None values from
            // FormationConfiguration.
            if (FormationConfiguration.EnemyModel != EnemyModel.None)
            {
                model = FormationConfiguration.EnemyModel;
            }
            if (FormationConfiguration.EnemySubModel != EnemySubModel.None)
            {
                subModel = FormationConfiguration.EnemySubModel;
            }
            var enemies = SpacecraftController.GetEnemies(model, subModel).FilterForbiddenSceneries(options.SceneryType).ToList();
            List<Spacecraft> listOfShips = new List<Spacecraft>();
            // The weapon filter applies only on levels 1 to 4 and only while the submodel is still
            // Minion. If the configuration sets another submodel, the whole scenery-filtered list
            // is returned.
            if (options.Level <= _minionSelectionParams.Length && subModel == EnemySubModel.Minion)
            {
                var minionType = _minionSelectionParams[options.Level - 1];
                listOfShips.AddRange(enemies.Where(spacecraft => spacecraft.EnemyConfiguration.Weapons.HasWeaponOfTypeAndSubtype(minionType.Item1, minionType.Item2)));
            }
            else
            {
                listOfShips.AddRange(enemies);
            }
            return listOfShips;
        }

        private static void ApplyChangedBaseOnEnemies(LevelGenerationOptions options, EnemyModel model, EnemySubModel subModel)
        {
        }

        /// <summary>
        /// The order matters: the lost-formation boost below works on the health that ApplyHealth
        /// has just set, not on the ship's original health.
        /// </summary>
        public void Balance(LevelGenerationOptions options, Spacecraft spacecraft, FormationAutoConfigOptions config)
        {
            spacecraft.IsLostSpacecraft = options.IsLostFormation;
            ApplyLoadout(spacecraft, config, options);
            ApplyFiringConfiguration(spacecraft, FormationConfiguration, config, options);
            ApplyHealth(spacecraft, options, config);
            // Lost ships move 1.5 times faster, capped at 8, and get 10% more health. For example,
            // speed 6 becomes 9 and is then capped to 8, and health 100 becomes 110 as both
            // current and max.
            if (options.IsLostFormation)
            {

                spacecraft.Speed *= 1.5f;
                spacecraft.Speed = Mathf.Min(spacecraft.Speed, 8f);
                spacecraft.MaxHealth = spacecraft.Health * 1.1f;
                spacecraft.Health = spacecraft.MaxHealth.Value;
            }
        }

        /// <summary>
        /// Scales the current health of each ship through SetHealth; a multiplier of 1 leaves it
        /// unchanged.
        /// </summary>
        public void IncreaseHealth(IEnumerable<Spacecraft> spacecrafts, float multiplier)
        {
            foreach (Spacecraft spacecraft in spacecrafts)
            {
                var finalHealth = spacecraft.Health * multiplier;
                spacecraft.SetHealth(finalHealth);
            }
        }

        /// <summary>
        /// Picks ships whose RAM falls in a range set by the player's RAM and the difficulty
        /// multiplier, or copies of the override enemy when one is set.
        /// </summary>
        protected List<Spacecraft> GetSpacecrafts(LevelGenerationOptions options, float difficultyMultiplier, EnemyModel model = EnemyModel.None, EnemySubModel subModel = EnemySubModel.None,
            int spacecraftCount = 1)
        {
            if (FormationConfiguration != null && !string.IsNullOrEmpty(FormationConfiguration.OverrideEnemyName))
            {
                return CreateNewSpacecraftsOf(FormationConfiguration.OverrideEnemyName, spacecraftCount);
            }
            var minRam = options.PlayerSpacecraft.Ram;
            // Upper RAM bound, truncated to int. For example, player RAM 40 with multiplier 1.5
            // gives 60.
            var maxRam = (int)(difficultyMultiplier * minRam);
            var minMaxRam = maxRam / 2;

            minMaxRam = minMaxRam >= options.PlayerSpacecraft.Ram ? minRam / 2 : minMaxRam;
            minMaxRam = 0;
            // Bomber and Other submodels are always excluded. Vomiter ships pass only when Vomiter
            // is the requested submodel.
            return SpacecraftController.GetSpacecrafts(minMaxRam, maxRam, model, subModel)
                                        .Where(s => s.EnemyConfiguration.SubModel != EnemySubModel.Bomber &&
                                                    ((s.EnemyConfiguration.SubModel == EnemySubModel.Vomiter && subModel == EnemySubModel.Vomiter || s.EnemyConfiguration.SubModel != EnemySubModel.Vomiter)) &&
                                                    s.EnemyConfiguration.SubModel != EnemySubModel.Other)
                                        .FilterForbiddenSceneries(options.SceneryType)
                                        .InfiniteShuffle()
                                        .Take(spacecraftCount)
                                        .Select(s => SpacecraftController.GetNewSpacecraft(s.Name))
                                        .ToList();
        }
        /// <summary>
        /// Builds count new spacecraft of one name; a count of 0 or less gives an empty list. The
        /// overload below does the same from an existing ship's name.
        /// </summary>
        protected List<Spacecraft> CreateNewSpacecraftsOf(string name, int count)
        {
            var spacecrafts = new List<Spacecraft>();
            for (var i = 0; i < count; i++)
            {
                spacecrafts.Add(SpacecraftController.GetNewSpacecraft(name));
            }
            return spacecrafts;
        }
        protected List<Spacecraft> CreateNewSpacecraftsOf(Spacecraft c, int count)
        {
            var spacecrafts = new List<Spacecraft>();
            for (var i = 0; i < count; i++)
            {
                spacecrafts.Add(SpacecraftController.GetNewSpacecraft(c.Name));
            }
            return spacecrafts;
        }
        /// <summary>
        /// Returns a new ship of the model, picked at random with a name different from
        /// formationSpacecraft. If no other name exists, it returns a fresh copy of
        /// formationSpacecraft's own type.
        /// </summary>
        protected Spacecraft GetSpacecraftDifferentOf(Spacecraft formationSpacecraft, LevelGenerationOptions options, EnemyModel model)
        {
            var spacecraft = SpacecraftController.GetEnemies(model, EnemySubModel.None).Shuffle().FirstOrDefault(s => s.Name != formationSpacecraft.Name);
            if (spacecraft == null)
            {
                spacecraft = formationSpacecraft;
            }
            return SpacecraftController.GetNewSpacecraft(spacecraft.Name);
        }
        /// <summary>
        /// Does nothing unless SetWeapons is on. Otherwise it gives the ship an automatic loadout
        /// and scales each projectile to the difficulty.
        /// </summary>
        protected void ApplyLoadout(Spacecraft spacecraft, FormationAutoConfigOptions options, LevelGenerationOptions levelGenerationOptions)
        {
            if (!options.SetWeapons)
                return;
            WeaponController.ApplyAutoLoadout(spacecraft);

            foreach (var projectileModelConfiguration in spacecraft.Loadout)
            {
                // A projectile whose name begins with "Missile" gets "E" appended, for example
                // "Missile" becomes "MissileE".
                if (projectileModelConfiguration.Projectile.Name.StartsWith("Missile"))
                {
                    projectileModelConfiguration.Projectile.Name += "E";
                }
                // Damage 10 becomes 7 on Easy and 13 on Hard. Only Hard also raises FireRate, by
                // 30%; Normal changes nothing.
                switch (levelGenerationOptions.Difficulty)
                {
                    case GameDifficulty.Easy:
                        {
                            projectileModelConfiguration.Projectile.Damage *= easyPercentage;
                            projectileModelConfiguration.Projectile.Speed *= easyPercentage;
                        }
                        break;
                    case GameDifficulty.Normal:
                        break;
                    case GameDifficulty.Hard:
                        projectileModelConfiguration.Projectile.Damage *= hardPercentage;
                        projectileModelConfiguration.Projectile.Speed *= hardPercentage;
                        projectileModelConfiguration.FireRate *= hardPercentage;
                        break;
                }
            }
        }
        /// <summary>
        /// Gives the ship its own copy of a firing configuration, then stretches or shortens its
        /// intervals for difficulty and lost formations. It returns early when there is no
        /// configuration to apply or when the option is off.
        /// </summary>
        protected void ApplyFiringConfiguration(Spacecraft spacecraft, FormationConfiguration config, FormationAutoConfigOptions options, LevelGenerationOptions levelGenerationOptions)
        {
            if (config == null || config.EnemyFiringConfiguration == null || !options.SetEnemyFiringConfiguration)
                return;
            // An existing ship configuration is kept unless ReplaceEnemyFiringConfiguration is
            // set.
            if (spacecraft.EnemyFiringConfiguration == null || (options.ReplaceEnemyFiringConfiguration))
            {
                spacecraft.EnemyFiringConfiguration = config.EnemyFiringConfiguration;
            }
            if (spacecraft.EnemyFiringConfiguration == null)
                return;
            // SetIntervalValue changes intervals in place, so the two it changes are copied too;
            // IdleTime stays shared with the source configuration.
            var newFiringConfig = new EnemyFiringConfiguration
            {
                DistanceOffset = spacecraft.EnemyFiringConfiguration.DistanceOffset,
                FirePeriod = Cloner.Clone(spacecraft.EnemyFiringConfiguration.FirePeriod),
                FireSingle = spacecraft.EnemyFiringConfiguration.FireSingle,
                IdleTime = spacecraft.EnemyFiringConfiguration.IdleTime,
                InitialFireDelay = Cloner.Clone(spacecraft.EnemyFiringConfiguration.InitialFireDelay)
            };
            spacecraft.EnemyFiringConfiguration = newFiringConfig;
            var configuration = newFiringConfig;
            // Without level options, the ship keeps the unscaled copy.
            if (levelGenerationOptions == null)
                return;
            // Easy lengthens FirePeriod and InitialFireDelay by 30% and Hard shortens them by 30%.
            // For example, a period of 2 becomes 2.6 on Easy or 1.4 on Hard.
            switch (levelGenerationOptions.Difficulty)
            {
                case GameDifficulty.Easy:
                    SetIntervalValue(configuration.FirePeriod, 0.3f);
                    SetIntervalValue(configuration.InitialFireDelay, 0.3f);
                    break;
                case GameDifficulty.Normal:
                    break;
                case GameDifficulty.Hard:
                    SetIntervalValue(configuration.FirePeriod, -0.3f);
                    SetIntervalValue(configuration.InitialFireDelay, -0.3f);
                    break;
            }
            // The lost-formation cut stacks on the difficulty change: on Hard, a period of 2 goes
            // to 1.4 and then to 0.7. Every ship except one named "Miner" also gets a fixed
            // initial delay of 0.4.
            if (levelGenerationOptions.IsLostFormation)
            {
                SetIntervalValue(configuration.FirePeriod, -0.5f);
                if (spacecraft.Name != "Miner")
                {
                    configuration.InitialFireDelay = new Interval(0.4f);
                }
            }
        }

        /// <summary>
        /// Changes the interval by a fraction of its own value; for example, 2 with -0.3 gives 1.4.
        /// A null interval, or one without a value, is left alone.
        /// </summary>
        private void SetIntervalValue(Interval i, float percentage)
        {
            if (i != null && i.HasValue)
            {
                i.Value = i.Value + (i.Value * percentage);
            }
        }
        /// <summary>
        /// Builds a fresh array with one entry per turret weapon and puts firingConfig in every
        /// slot.
        /// </summary>
        protected void ApplyFiringConfigurationToTurrets(TurretBehaviour turret, EnemyFiringConfiguration firingConfig)
        {
            turret.TurretFiringConfigurations = new EnemyFiringConfiguration[turret.TurretWeapons.Length];
            for (var i = 0; i < turret.TurretWeapons.Length; i++)
            {
                turret.TurretFiringConfigurations[i] = firingConfig;
            }
        }

        /// <summary>
        /// Makes numberOfSpacecrafts copies of a ship and spreads them evenly in a vertical column.
        /// Each copy flies in from the right-side spawn point to a matching static point. maxY is
        /// the fraction of the world height used on each side of the middle.
        /// </summary>
        protected IEnumerable<Spacecraft> GetStaticSpacecraftsOnTheRightSide(Spacecraft spacecraft, int numberOfSpacecrafts, float maxY)
        {
            var spacecrafts = CreateNewSpacecraftsOf(spacecraft, numberOfSpacecrafts);
            var maxPoint = new Vector2(ScreenHelpers.WorldSize.x * ScreenHelpers.DefaultSpawnMargin, ScreenHelpers.WorldSize.y * maxY);
            var minPointX = new Vector2(ScreenHelpers.WorldSize.x * ScreenHelpers.DefaultSpawnMargin, -ScreenHelpers.WorldSize.y * maxY);
            var maxStaticPoint = new Vector2(ScreenHelpers.WorldSize.x * ScreenHelpers.DefaultStaticMargin, ScreenHelpers.WorldSize.y * maxY);
            var minStaticPoint = new Vector2(ScreenHelpers.WorldSize.x * ScreenHelpers.DefaultStaticMargin, -ScreenHelpers.WorldSize.y * maxY);
            var maximumToMinimumDifferenceX = Vector2.zero;
            var maximuToMinimuStaticDifferencem = Vector2.zero;
            var sizer = Vector2.zero;
            var staticSizer = Vector2.zero;
            if (numberOfSpacecrafts > 1)
            {
                // The two corner points share their x, so each difference is purely vertical, 2 ×
                // WorldSize.y × maxY. For example, with height 10, maxY 0.4 and 3 ships, the
                // difference is 8 and the step is 4. A single ship keeps zero step and zero spread
                // and sits at the middle points.
                maximumToMinimumDifferenceX = maxPoint - minPointX;
                maximuToMinimuStaticDifferencem = maxStaticPoint - minStaticPoint;
                sizer = maximumToMinimumDifferenceX / (numberOfSpacecrafts - 1);
                staticSizer = maximuToMinimuStaticDifferencem / (numberOfSpacecrafts - 1);
            }
            for (var j = 0; j < numberOfSpacecrafts; j++)
            {
                // Ship 0 gets the top offset (+half the spread) and the last ship the bottom
                // (-half). In the example above, the offsets are +4, 0 and -4, the same for the
                // spawn and static points.
                var sizerIdx = j * sizer;
                var staticSizerIdx = j * staticSizer;
                spacecrafts[j].EnemyConfiguration.Path =
                    new LinearHorizontalToStaticPath(
                        ScreenHelpers.MiddleRightFarSpawnPoint - sizerIdx + maximumToMinimumDifferenceX / 2f,
                        ScreenHelpers.MiddleRightStaticPoint - staticSizerIdx + maximuToMinimuStaticDifferencem / 2f);
            }
            return spacecrafts;
        }


        /// <summary>
        /// Every turret weapon gets the type and subtype, plus the strongest weapon of that type
        /// whose damage is at or below the target. For example, with damages 5, 10 and 20, a target
        /// of 12 picks 10.
        /// </summary>
        protected void SetTurretWeaponsWithTargetDamage(TurretBehaviour turretBehaviour, float damage, WeaponType weaponType, WeaponSubType weaponSubType = WeaponSubType.None)
        {
            foreach (var turretWeapon in turretBehaviour.TurretWeapons)
            {
                turretWeapon.Type = weaponType;
                turretWeapon.SubType = weaponSubType;
                var selectedWeapon = WeaponController.GetAllWeapons().Where(w => w.Type == weaponType && w.SubType == weaponSubType && w.Projectile.Damage <= damage).OrderByDescending(w => w.Projectile.Damage).FirstOrDefault();
                // When every candidate is stronger than the target, the weakest one is used; for
                // example, a target of 3 picks 5. If no weapon of that type and subtype exists,
                // First throws InvalidOperationException.
                if (selectedWeapon == null)
                {
                    selectedWeapon = WeaponController.GetAllWeapons().Where(w => w.Type == weaponType && w.SubType == weaponSubType && w.Projectile.Damage >= damage)
                        .OrderBy(w => w.Projectile.Damage).First();
                }
                turretWeapon.WeaponName = selectedWeapon.Name;
            }
        }

        /// <summary>
        /// Replaces the ship's health with a value built from its own health, the level and the
        /// player's relative power. It does nothing unless SetHealth is on.
        /// </summary>
        protected void ApplyHealth(Spacecraft s, LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            if (!config.SetHealth)
                return;

            // The int cast and the division by 10 truncate. For example, health 95 at level 3
            // gives 9 + 3 = 12; with RelativePower 0.5 the power term is 1, so the final health is
            // 12 × 3^0.9 ≈ 32.3.
            var baseHealth = (int)s.Health / 10;
            baseHealth += options.Level;
            var playerPower = (float)Mathf.Pow(options.PlayerSpacecraft.RelativePower * 2, 0.6f);
            var finalHealth = (float)(baseHealth * Math.Max(1f, Mathf.Pow(options.Level, 0.9f)) * playerPower);
            // The floor of 1 applies before the difficulty scaling, so Easy can end as low as 0.7.
            finalHealth = Math.Max(finalHealth, 1f);

            switch (options.Difficulty)
            {
                case GameDifficulty.Easy:
                    finalHealth *= easyPercentage;
                    break;
                case GameDifficulty.Normal:
                    break;
                case GameDifficulty.Hard:
                    // Hard also makes the ship 20% faster and records that speed as its
                    // InitialSpeed.
                    finalHealth *= 1.1f;
                    s.InitialSpeed = s.Speed * 1.2f;
                    s.Speed = s.InitialSpeed.Value;
                    break;
            }
            // Current, initial and max health all take the same value, so the ship starts at full
            // health.
            s.MaxHealth = s.InitialHealth = s.Health = finalHealth;



        }
        /// <summary>
        /// Turns off all three balancing flags, so Balance skips loadout, firing and health.
        /// Balance still applies the lost-formation flag, speed and health boost.
        /// </summary>
        protected static void DisableAutoConfigOptions(FormationAutoConfigOptions config)
        {
            config.SetHealth = false;
            config.SetWeapons = false;
            config.SetEnemyFiringConfiguration = false;
        }

    }
}
