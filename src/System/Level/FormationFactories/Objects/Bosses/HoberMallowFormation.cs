/*
 * Builds the HoberMallow boss as a single spacecraft that is spawned at once with no delay. Each
 * difficulty method creates HoberMallowBossData for its difficulty and passes it to GenerateBoss.
 * GenerateBoss gives the left, center and right loadouts one shared weapon, and gives each of the
 * twelve spawner loadouts its own weapon, sized by the left or right spawner slot count. Lost mode
 * swaps in Lost-difficulty data that keeps the chosen health, slows the boss and sets a vertical
 * strafing path. WeaponController must be injected before any generation.
 */
namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Level.FormationsSpawner;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Pathing;
    using Assets.Scripts.Unity.Helpers;
    using UnityEngine;

    public class HoberMallowFormation : IBossFormationFactory
    {
        public HoberMallowFormation()
        {
        }

        [Inject]
        public WeaponController WeaponController { get; set; }
        public string BossName
        {
            get { return "HoberMallow"; }
        }
        public string BossId
        {
            get { return "HoberMallow"; }
        }
        public int MinLevel { get { return 2; } }
        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            // A null config is passed, and none of the Generate methods here read their config
            // argument.
            return BossFormationHelpers.GenerateBossData(this, options, null);
        }

        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var hoberMallowBossData = new HoberMallowBossData(BossDifficulty.VeryEasy);
            var res = GenerateBoss(hoberMallowBossData, options.IsLostFormation);

            // The single boss spacecraft is wrapped in a spawner with delay 0.
            return new SpawnAllAtOnceFormationSpawner(0, res);
        }

        public IFormationSpawner GenerateEasy(LevelGenerationOptions option, FormationAutoConfigOptions config)
        {
            var hoberMallowBossData = new HoberMallowBossData(BossDifficulty.Easy);
            var res = GenerateBoss(hoberMallowBossData, option.IsLostFormation);

            return new SpawnAllAtOnceFormationSpawner(0, res);
        }

        public IFormationSpawner GenerateMedium(LevelGenerationOptions option, FormationAutoConfigOptions config)
        {
            var hoberMallowBossData = new HoberMallowBossData(BossDifficulty.Medium);
            var res = GenerateBoss(hoberMallowBossData, option.IsLostFormation);

            return new SpawnAllAtOnceFormationSpawner(0, res);
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions option, FormationAutoConfigOptions config)
        {
            var hoberMallowBossData = new HoberMallowBossData(BossDifficulty.Hard);
            var res = GenerateBoss(hoberMallowBossData, option.IsLostFormation);

            return new SpawnAllAtOnceFormationSpawner(0, res);
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions option, FormationAutoConfigOptions config)
        {
            var hoberMallowBossData = new HoberMallowBossData(BossDifficulty.VeryHard);
            var res = GenerateBoss(hoberMallowBossData, option.IsLostFormation);

            return new SpawnAllAtOnceFormationSpawner(0, res);
        }

        private Spacecraft[] GenerateBoss(HoberMallowBossData bossData, bool lostForm)
        {
            Spacecraft[] spacecrafts = new Spacecraft[1];

            if (lostForm)
            {
                // The replacement drops the original data object, keeping only its difficulty's
                // health.
                bossData = new HoberMallowBossData(BossDifficulty.Lost, bossData._difficulty.Health);
            }

            // One GetNewWeapon result, named by LeftLoadoutWeapon, is handed to all three main
            // loadouts. Each loadout is sized by its own slot count.
            var allWeaponsLoadout = WeaponController.GetNewWeapon(bossData.LeftLoadoutWeapon);

            bossData.LeftLoadout = new Loadout(allWeaponsLoadout, bossData.LeftSlots.Count);
            bossData.CenterLoadout = new Loadout(allWeaponsLoadout, bossData.CenterSlots.Count);
            bossData.RightLoadout = new Loadout(allWeaponsLoadout, bossData.RightSlots.Count);

            // Every spawner loadout requests its own weapon. The six left ones are sized by
            // LeftSpawnerSlots.Count.
            bossData.LeftRadialCloseSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftRadialCloseSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);
            bossData.LeftRadialMiddleSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftRadialMiddleSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);
            bossData.LeftRadialFarSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftRadialFarSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);

            bossData.LeftHorizontalTopSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftHorizontalTopSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);
            bossData.LeftHorizontalMiddleSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftHorizontalMiddleSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);
            bossData.LeftHorizontalBottomSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.LeftHorizontalBottomSpawnerLoadoutWeapon), bossData.LeftSpawnerSlots.Count);

            // The six right spawner loadouts are sized by RightSpawnerSlots.Count.
            bossData.RightRadialCloseSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightRadialCloseSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);
            bossData.RightRadialMiddleSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightRadialMiddleSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);
            bossData.RightRadialFarSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightRadialFarSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);

            bossData.RightHorizontalTopSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightHorizontalTopSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);
            bossData.RightHorizontalMiddleSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightHorizontalMiddleSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);
            bossData.RightHorizontalBottomSpawnerLoadout = new Loadout(WeaponController.GetNewWeapon(bossData.RightHorizontalBottomSpawnerLoadoutWeapon), bossData.RightSpawnerSlots.Count);


            if (lostForm)
            {
                // This is the same object placed in the result below, so these changes reach the
                // spawned boss.
                var hoberMallow = bossData.Spacecraft;
                hoberMallow.Speed = 2;
                // The path is anchored at 1.3 times the world width on x and strafes over the
                // interval 2 to -2. For example, WorldSize.x of 10 puts it at x 13.
                hoberMallow.EnemyConfiguration.Path = new VerticalStrafingPath(new Vector2(ScreenHelpers.WorldSize.x * 1.3f, 0), new Interval
                {
                    Start = 2,
                    End = -2
                });
            }
            spacecrafts[0] = bossData.Spacecraft;
            // Links the spacecraft back to the data that configured it and marks whether it is the
            // lost form.
            spacecrafts[0].BossData = bossData;
            spacecrafts[0].IsLostSpacecraft = lostForm;
            return spacecrafts;
        }
    }

}
