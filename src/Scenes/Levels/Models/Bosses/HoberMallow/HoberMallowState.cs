/*
 * Base of the boss state machine: each state keeps the shared HoberMallowBossData, and its Action
 * may set mainView.State to move on.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using Scenes.Levels.Views.Bosses;
    using UnityEngine;

    public abstract class HoberMallowState
    {
        protected HoberMallowBossData BossData;

        protected HoberMallowState(HoberMallowBossData bossData)
        {
            BossData = bossData;
        }

        public abstract void Action(HoberMallowMainView mainView);
    }
}
