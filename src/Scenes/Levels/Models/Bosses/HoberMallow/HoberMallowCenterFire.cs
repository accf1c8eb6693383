/*
 * Center-only firing state: it activates the center weapon module for the stage's TimeFiring, then
 * hands control back to idle through HoberMallowHelpers.GoToIdle without any spawner volley.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowCenterFire : HoberMallowState
    {
        public HoberMallowCenterFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.CenterWm.Activate(BossData.TimeFiring);
            HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
