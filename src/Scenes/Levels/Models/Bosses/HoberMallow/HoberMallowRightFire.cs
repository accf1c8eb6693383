/*
 * Right-wing firing state: it activates the right weapon module for TimeFiring. The final state is
 * the left-side spawner volley when FireSpawners is above 0, and idle otherwise.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowRightFire : HoberMallowState
    {
        public HoberMallowRightFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.RightWm.Activate(BossData.TimeFiring);
            HoberMallowHelpers.GoToIdle(mainView, BossData);

            if (BossData.FireSpawners > 0)
                mainView.State = new HoberMallowFireLeftSpawnerStateFire(BossData);
            else
                HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
