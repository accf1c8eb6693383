/*
 * On level Start, announces the configured player spacecraft through PlayerCreatedSignal. On that
 * state, the data is expected to be a StartLevelData.
 */
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.System.Models.Levels;

namespace Assets.Scripts.Scenes.Levels.LevelComponents
{
    public class HudLevelComponent : ILevelComponent
    {
        [Inject]
        public PlayerCreatedSignal PlayerCreatedSignal { get; set; }

        public void LevelStateChange(LevelState state, ILevelStateData data)
        {
            if (state == LevelState.Start)
            {
                var startData = data as StartLevelData;
                PlayerCreatedSignal.Dispatch(startData.Configuration.PlayerSpacecraft);
            }
        }
    }
}
