/*
 * Level component that calls the audio service's CleanupUnique when a level enters the Start state
 * and ignores all other states.
 */
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    using global::System.Linq;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Models.Levels;

    public class AudioCleanupLevelComponent : ILevelComponent
    {
        [Inject] public IAudioService AudioService { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            switch (state)
            {
                case LevelState.Start:
                    this.AudioService.CleanupUnique();
                    break;
            }
        }
    }
}
