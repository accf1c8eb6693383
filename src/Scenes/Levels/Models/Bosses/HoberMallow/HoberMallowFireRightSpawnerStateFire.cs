/*
 * Right-side spawner volley. Whichever configuration methods the base class picks register three
 * loadouts each on RightSpawnerWm at the single right spawner slot, and FireWeaponModule then
 * fires that module once at index 0.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using UnityEngine;
    using Scenes.Levels.Views.Bosses;
    using Unity.Helpers;

    public class HoberMallowFireRightSpawnerStateFire : HoberMallowFireSpawnerStateBase
    {
        /// <summary>
        /// Rotation in degrees shared by all three radial loadouts, opposite in sign to the left
        /// spawner's 7.
        /// </summary>
        private const int RadialAngle = -7;

        public HoberMallowFireRightSpawnerStateFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        protected override void FireWeaponModule(HoberMallowMainView mainView)
        {
            mainView.RightSpawnerWm.FireOnce(0);
        }

        protected override void ConfigureHorizontal(HoberMallowMainView mainView)
        {
            // The angles are negated and taken in reverse index order. With
            // HorizontalClusterAngles {7, 10, 13}, top gets -13, middle -10 and bottom -7, while
            // on the left side top gets 7 and bottom 13.
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightHorizontalTopSpawnerLoadout,
                Quaternion.Euler(0, 0, -BossData.HorizontalClusterAngles[2]));
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightHorizontalMiddleSpawnerLoadout,
                Quaternion.Euler(0, 0, -BossData.HorizontalClusterAngles[1]));
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightHorizontalBottomSpawnerLoadout,
                Quaternion.Euler(0, 0, -BossData.HorizontalClusterAngles[0]));
        }

        protected override void ConfigureRadial(HoberMallowMainView mainView)
        {
            // Close, middle and far share RadialAngle; only the loadouts differ.
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightRadialCloseSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightRadialMiddleSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
            mainView.RightSpawnerWm.Configure(BossData.RightSpawnerSlots,
                BossData.RightRadialFarSpawnerLoadout,
                Quaternion.Euler(0, 0, RadialAngle));
        }
    }
}
