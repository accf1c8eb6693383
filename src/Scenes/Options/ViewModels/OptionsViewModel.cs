using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.Scenes.Options.ViewModels
{
    /// <summary>
    /// State the options screen is opened with: HideDataOption hides the game data page, which
    /// may not change during a run.
    /// </summary>
    public class OptionsViewModel : ObservableObject
    {
        public const string HideDataOptionPropertyName = "HideDataOption";

        private bool _hideDataOption;

        public bool HideDataOption
        {
            get { return _hideDataOption; }
            set
            {
                if (_hideDataOption == value) return;
                _hideDataOption = value;
                RaisePropertyChanged(HideDataOptionPropertyName);
            }
        }
    }
}
