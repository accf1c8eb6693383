/*
 * Chooses which end-of-level screen the view model shows, deferring each call by 0.5 through
 * Coroutiner. Start records the level details and clears the death flag. End then shows
 * run-completed for a final boss and level-ended otherwise, while PlayerDead shows endless-ended
 * or player-died. Because PlayerDead sets the flag, a later End in the same level brings up no
 * second screen.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class LevelEndComponent : ILevelComponent
    {
        [Inject]
        public LevelEndViewModel LevelEndViewModel { get; set; }
        [Inject]
        public TimeController TimeController { get; set; }
        [Inject]
        public IAudioService AudioService { get; set; }

        private bool _playerDied;
        private LevelDetails _levelDetails;

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            // Runs on every state change, before the state checks, so laser and unique sounds stop
            // on each transition.
            AudioService.StopLaser();
            AudioService.CleanupUnique();
            if (state == LevelState.Start)
            {
                _playerDied = false;
                _levelDetails = (data as StartLevelData).Configuration.LevelDetails;
            }
            if (!_playerDied && state == LevelState.End)
            {
                // The lambda reads _levelDetails when it runs, so Start must already have set it.
                Coroutiner.CallAfter(() =>
                    {
                        if (_levelDetails.IsFinalBoss)
                        {
                            LevelEndViewModel.RunCompleted();
                        }
                        else
                        {
                            LevelEndViewModel.LevelEnded();
                        }
                    }, 
                    0.5f
                );
            }
            else if (state == LevelState.PlayerDead)
            {
                _playerDied = true;
                Coroutiner.CallAfter(() =>
                {
                    if (_levelDetails.IsEndless)
                    {
                        LevelEndViewModel.EndlessEnded();
                    }
                    else
                    {
                        LevelEndViewModel.PlayerDied();
                    }
                }, 
                0.5f);
            }
        }
    }
}
