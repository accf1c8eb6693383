/*
 * Shows explosion effects where projectiles hit, and limits how many effects are made. A window of
 * three frames allows at most three effects, and each projectile is handled only once per
 * controller. A weapon's own explosion animation is used when it has one. Otherwise a random
 * explosion type is chosen from three, and the weapon type decides what is shown. Cannon and Mine
 * weapons show a single explosion. Missile and Grenade weapons show a burst of several explosions
 * spread over a quarter second. Laser weapons and any other type show nothing. Each effect is
 * created as a child of this controller at a random rotation about the z axis.
 */
namespace Assets.Scripts.Scenes.Components.Fx
{
    using global::System.Collections;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Levels.Views.Weapons;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Factories;
    using Assets.Scripts.System.Factories.Configurators.Model;
    using Assets.Scripts.Unity.Helpers;

    using UnityEngine;

    public class ProjectileExplosionControllerView : LifetimeAwareViewBase
    {
        public static readonly string[] TypeOfExplosions =
        {
            "proj_explosion_1_blue",
            "proj_explosion_1_green",
            "proj_explosion_1_magenta"
        };

        private const int nrOfMissileExplosions = 5;

        private const int nrOfLasersExplosions = 3;

        private const float ExplosionStep = 0.1f;

        private const float DeployTime = 0.25f;

        private const int MaxFxPerFrames = 3;

        private const int FrameIncrement = 3;

        /// <summary>
        /// Effects counted in the current window. It resets when a new window opens.
        /// </summary>
        private int _currFrameFx = 0;

        /// <summary>
        /// First frame of the next window.
        /// </summary>
        private int _nextFrame = 0;

        [Inject]
        public GameObjectController GameObjectController { get; set; }
        
        public void HandleProjectileHit(ProjectileView projectile)
        {
            // A new window opens on the first hit at or after _nextFrame. Example: a hit in frame
            // 100 sets the next window to 103, so frames 100 to 102 allow three effects together.
            if (_nextFrame <= Time.frameCount)
            {
                _nextFrame = Time.frameCount + FrameIncrement;
                _currFrameFx = 0;
            }
            if(_currFrameFx >= MaxFxPerFrames)
                return;
            // The count goes up before the repeat check below, so a projectile that was already
            // handled still uses up a slot in this window.
            _currFrameFx++;

            var weapon = projectile.Weapon;
            // EffectsData on the projectile is stamped with this controller's hash code. A second
            // hit report for the same projectile at the same controller is then ignored.
            if (projectile.EffectsData == GetHashCode().ToString())
            {
                return;
            }
            projectile.EffectsData = GetHashCode().ToString();

            var posistion = projectile.transform.position;
            if (!string.IsNullOrEmpty(weapon.ExplosionAnimation))
            {
                ShowExplosion(weapon.ExplosionAnimation, posistion);
                return;
            }
            // A value from RandomHelpers.Range(0, 6), reduced modulo 3, picks the index into
            // TypeOfExplosions.
            var randomType = TypeOfExplosions[RandomHelpers.Range(0, TypeOfExplosions.Length * 2) % TypeOfExplosions.Length];
            switch (weapon.Type)
            {
                case System.Models.WeaponType.Cannon:
                case System.Models.WeaponType.Mine:
                    ShowExplosion(randomType, posistion);
                    break;
                case System.Models.WeaponType.Missile:
                case System.Models.WeaponType.Grenade:
                    // The explosion count comes from RandomHelpers.Range(1,
                    // nrOfMissileExplosions). All explosions in a burst share one random type.
                    DeployMultipleExplosions(randomType, RandomHelpers.Range(1, nrOfMissileExplosions), posistion);
                    break;
                case System.Models.WeaponType.Laser:
                    break;
            }
            return;
        }

        private void DeployMultipleExplosions(string randomType, int nrOfExplosions, Vector3 projPosition)
        {
            StartCoroutine(WaitAndDeployExplosion(randomType, nrOfExplosions, projPosition));
        }

        private IEnumerator WaitAndDeployExplosion(string randomType, int nrOfExplosions, Vector3 projPosition)
        {
            for (var i = 0; i < nrOfExplosions; i++)
            {
                // The delay is a share of DeployTime. Example: 4 explosions wait 0.0625 seconds
                // each, so the burst ends after 0.25 seconds.
                yield return new WaitForSeconds(DeployTime/nrOfExplosions);
                // Each explosion in a burst is offset by up to ExplosionStep (0.1 units) from the
                // hit point, in the XY plane.
                var random = (Vector3)UnityEngine.Random.insideUnitCircle * ExplosionStep;
                ShowExplosion(randomType, projPosition + random);
            }
        }

        private void ShowExplosion(string type, Vector3 position)
        {
            GameObjectController.InstantiateObject<ProjectileExplosionControllerView>(new GameObjectCreatorParams
                                                                                      {
                                                                                          Parent = gameObject,
                                                                                          Rotation =
                                                                                              Quaternion.Euler(
                                                                                              0,
                                                                                              0,
                                                                                              RandomHelpers.Range(
                                                                                              0,
                                                                                              360)),
                                                                                          Position = position,
                                                                                          Param = new ProjectileExplosionConfigOptions
                                                                                                  {
                                                                                                      ExplosionType = type
                                                                                                  }
                                                                                      });
        }
    }
}
