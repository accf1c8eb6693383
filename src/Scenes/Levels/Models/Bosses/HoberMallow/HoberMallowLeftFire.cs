/*
 * Left-wing firing state: it activates the left weapon module for TimeFiring. The final state is
 * the right-side spawner volley when FireSpawners is above 0, and idle otherwise.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowLeftFire : HoberMallowState
    {
        public HoberMallowLeftFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.LeftWm.Activate(BossData.TimeFiring);
            HoberMallowHelpers.GoToIdle(mainView, BossData);

            if (BossData.FireSpawners > 0)
                mainView.State = new HoberMallowFireRightSpawnerStateFire(BossData);
            else
                HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
