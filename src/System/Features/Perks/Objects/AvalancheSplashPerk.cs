/*
 * Spawns a radial burst of extra cannon projectiles from an enemy hit by a projectile, and lets
 * those projectiles splash again a limited number of times. OnEnemyHitByProjectile reads a splash
 * budget from the hitting projectile's information and configures a weapon through CreateWeapon.
 * It gets that weapon's pattern from ProjectilePatternFactory and rotates it randomly. It then
 * passes the pattern, with a decremented copy of the information, to a SplashPerkWeaponsModuleView
 * on the hit spacecraft.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Factories.Weapons.Patterns;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using Weapon = Assets.Scripts.System.Models.Weapons.Weapon;

// ReSharper disable once CheckNamespace
namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class AvalancheSplashPerk : ProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        #region Fields

        private Weapon _weapon = new Weapon();
        private int _projectileCountMultiplier = 3;

        #endregion

        #region Constructors 

        public AvalancheSplashPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 25
        })
        {
            Rarity = FeatureRarity.Rare;
            IncludeOnInitialSelection = true;
        }

        #endregion
        #region Properties

        [Inject]
        public ProjectilePatternFactory ProjectilePatternFactory { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        #endregion

        protected override void OnEnemyHitByProjectile(object sender, ProjectileCollisionEventArgs e)
        {
            if (!EnoughTimeHasPassed(e)) return;
            ProjectileInformation projectileInformation = new ProjectileInformation { SplashCount = 0};

            if (e.ProjectileView != null)
            {
                projectileInformation = e.ProjectileView.Information ?? projectileInformation;
            }
            // Zero marks a projectile that has not splashed yet, so it gets ActiveCount splashes;
            // with ActiveCount 2 the original gets 2, its splashes carry 1, and theirs carry -1
            // and stop.
            if (projectileInformation.SplashCount == 0)
            {
                projectileInformation.SplashCount = ActiveCount;
            }
            if (projectileInformation.SplashCount == - 1) // -1 means finished
            {
                return;
            }

            // Must run before the factory call, which reads the SpawnerPattern and
            // ProjectilesCount set here; the count comes from _projectileCountMultiplier, which is
            // 3.
            CreateWeapon(Config.Spacecraft);
            var projectilePattern = ProjectilePatternFactory.Get(_weapon, _weapon.SpawnerPattern, _weapon.ProjectilesCount);
            // One random offset is added to every rotation's z angle, turning the whole pattern
            // while keeping its spacing.
            var randomAngle = RandomHelpers.Range(0, 180);
            for (var i = 0; i < projectilePattern.Rotations.Length; i++)
            {
                projectilePattern.Rotations[i] = Quaternion.Euler(0,0,projectilePattern.Rotations[i].eulerAngles.z + randomAngle);
            }
            var newProjectileInformation = ProjectileInformation.CreateCopy(projectileInformation);
            newProjectileInformation.SplashCount -= 1;
            // A copy that reaches zero becomes -1, since zero would be read as a fresh projectile
            // and refilled.
            if (newProjectileInformation.SplashCount == 0)
            {
                newProjectileInformation.SplashCount = -1;
            }

            newProjectileInformation.CreatedBy = e.SpacecraftView;
            var targetSpacecraft = e.SpacecraftView.gameObject.GetOrAddComponent<SplashPerkWeaponsModuleView>();
            targetSpacecraft.SetParameters(projectilePattern, Config.GameObject.tag, newProjectileInformation);
        }

        private void CreateWeapon(Spacecraft mySpacecraft)
        {
            _weapon = WeaponController.GetWorstWeapon(WeaponType.Cannon, mySpacecraft.Ram);
            _weapon.SpawnerPattern = "Radial";
            _weapon.ProjectilesCount = _projectileCountMultiplier;
        }
    }
}
