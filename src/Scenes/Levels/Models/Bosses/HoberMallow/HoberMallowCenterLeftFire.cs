/*
 * Fires the center and left weapon modules together for the stage's TimeFiring. When FireSpawners
 * is above 0 it moves to the right-side spawner volley; otherwise it returns to idle.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowCenterLeftFire : HoberMallowState
    {
        public HoberMallowCenterLeftFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.CenterWm.Activate(BossData.TimeFiring);
            mainView.LeftWm.Activate(BossData.TimeFiring);

            if (BossData.FireSpawners > 0)
                mainView.State = new HoberMallowFireRightSpawnerStateFire(BossData);
            else
                HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
