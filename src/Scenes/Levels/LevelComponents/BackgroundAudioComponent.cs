/*
 * Level component that switches the music with the level state: in-game music for the level's
 * details on Start, and menu music on End or Quit.
 */
namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    using global::System.Linq;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.System.Models.Levels;
    using Assets.Scripts.System.Resources;
    using Assets.Scripts.System.Services;

    public class BackgroundAudioComponent : ILevelComponent
    {
        [Inject] public IAudioService AudioService { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            switch (state)
            {
                case LevelState.Start:
                    // Data for the Start state must be a StartLevelData; any other type gives
                    // null, and the next line then throws.
                    StartLevelData startData = data as StartLevelData;
                    this.AudioService.PlayInGameMusic(startData.Configuration.LevelDetails);
                    break;

                case LevelState.End:
                    // On End, menu music starts after a 0.7 delay through Coroutiner, whereas Quit
                    // switches immediately.
                    Coroutiner.CallAfter(() => 
                    {
                        AudioService.PlayMenuMusic();
                    }, 0.7f);
                    break;

                case LevelState.Quit:
                    this.AudioService.PlayMenuMusic();
                    break;
            }
        }
    }
}
