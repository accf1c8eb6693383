/*
 * Switches the boss view's state object; each call builds a new state from the shared boss data
 * and replaces the old one, and the random methods never pick idle.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
using Assets.Scripts.Scenes.Levels.Views.Bosses;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Moves the Hober Mallow boss between its states: idle, or a random attack from one side or
    /// the centre (single), or from two of them at once (double).
    /// </summary>
    public static class HoberMallowHelpers
    {
        public static void GoToIdle(HoberMallowMainView mainView, HoberMallowBossData bossData)
        {
            mainView.State = new HoberMallowIdle(bossData);
        }

        public static void GoToRandomMainSingleState(HoberMallowMainView mainView, HoberMallowBossData bossData)
        {
            // Int Range excludes 3, so 0, 1 and 2 each come up about a third of the time: 0 left,
            // 1 right, 2 centre through default.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    mainView.State = new HoberMallowLeftFire(bossData);
                    break;
                case 1:
                    mainView.State = new HoberMallowRightFire(bossData);
                    break;
                default:
                    mainView.State = new HoberMallowCenterFire(bossData);
                    break;
            }
        }

        public static void GoToRandomMainDoubleState(HoberMallowMainView mainView, HoberMallowBossData bossData)
        {
            // Same draw: 0 gives left and right, 1 centre and left, 2 centre and right, so each
            // pair holds two different sides.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    mainView.State = new HoberMallowLeftRightFire(bossData);
                    break;
                case 1:
                    mainView.State = new HoberMallowCenterLeftFire(bossData);
                    break;
                default:
                    mainView.State = new HoberMallowCenterRightFire(bossData);
                    break;
            }
        }
    }
}
