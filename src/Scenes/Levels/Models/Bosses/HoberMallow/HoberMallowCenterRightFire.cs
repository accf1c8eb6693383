/*
 * Fires the center and right weapon modules together for the stage's TimeFiring. When FireSpawners
 * is above 0 it moves to the left-side spawner volley; otherwise it returns to idle.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowCenterRightFire : HoberMallowState
    {
        public HoberMallowCenterRightFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.CenterWm.Activate(BossData.TimeFiring);
            mainView.RightWm.Activate(BossData.TimeFiring);

            if (BossData.FireSpawners > 0)
                mainView.State = new HoberMallowFireLeftSpawnerStateFire(BossData);
            else
                HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
