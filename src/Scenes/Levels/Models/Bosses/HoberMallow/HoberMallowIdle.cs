/*
 * Waits until the view reports CanFire, then uses the stage's SimultaneousFiring to choose a
 * random single-group (1) or double-group (2) firing state. Any other value leaves the boss idle.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowIdle : HoberMallowState
    {
        public HoberMallowIdle(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            if (!mainView.CanFire)
                return;

            if (BossData.SimultaneousFiring == 1)
                HoberMallowHelpers.GoToRandomMainSingleState(mainView, BossData);
            else if (BossData.SimultaneousFiring == 2)
                HoberMallowHelpers.GoToRandomMainDoubleState(mainView, BossData);
        }
    }
}
