/*
 * Fires both wing weapon modules together for the stage's TimeFiring, then returns to idle through
 * GoToIdle whatever FireSpawners is, so this pairing is never followed by a spawner volley.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;
    using Assets.Scripts.System.Helpers;

    public class HoberMallowLeftRightFire : HoberMallowState
    {
        public HoberMallowLeftRightFire(HoberMallowBossData bossData) : base(bossData)
        {
        }

        public override void Action(HoberMallowMainView mainView)
        {
            mainView.LeftWm.Activate(BossData.TimeFiring);
            mainView.RightWm.Activate(BossData.TimeFiring);

            if (BossData.FireSpawners > 0)
                HoberMallowHelpers.GoToIdle(mainView, BossData);
            else
                HoberMallowHelpers.GoToIdle(mainView, BossData);
        }
    }
}
