/*
 * Left-side spawner volley. The base class picks which of the two configuration methods run; each
 * one registers three loadouts on LeftSpawnerWm at the single left spawner slot. FireWeaponModule
 * then fires that module once at index 0.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using UnityEngine;
    using Scenes.Levels.Views.Bosses;
    using Unity.Helpers;

    public class HoberMallowFireLeftSpawnerStateFire : HoberMallowFireSpawnerStateBase
    {
        /// <summary>
        /// Rotation in degrees shared by all three radial loadouts; the right spawner uses -7.
        /// </summary>
        private const int RadialAngle = 7;

        public HoberMallowFireLeftSpawnerStateFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        protected override void FireWeaponModule(HoberMallowMainView mainView)
        {
            mainView.LeftSpawnerWm.FireOnce(0);
        }

        protected override void ConfigureHorizontal(HoberMallowMainView mainView)
        {
            // Top, middle and bottom get 7, 10 and 13 degrees from HorizontalClusterAngles. Their
            // weapon names in HoberMallowBossData are identical, so the rotation is what sets the
            // three clusters apart.
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftHorizontalTopSpawnerLoadout,
                Quaternion.Euler(0, 0, BossData.HorizontalClusterAngles[0]));
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftHorizontalMiddleSpawnerLoadout,
                Quaternion.Euler(0, 0, BossData.HorizontalClusterAngles[1]));
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftHorizontalBottomSpawnerLoadout,
                Quaternion.Euler(0, 0, BossData.HorizontalClusterAngles[2]));
        }

        protected override void ConfigureRadial(HoberMallowMainView mainView)
        {
            // Close, middle and far share RadialAngle; only the loadouts differ.
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftRadialCloseSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftRadialMiddleSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
            mainView.LeftSpawnerWm.Configure(BossData.LeftSpawnerSlots,
                BossData.LeftRadialFarSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
        }
    }
}
