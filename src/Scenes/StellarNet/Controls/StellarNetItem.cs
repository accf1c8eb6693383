using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.Scenes.StellarNet.ViewModels;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// One tab of the StellarNet screen; CompletedPercentage shows how much of the tab's part of
    /// the game is done, in percent.
    /// </summary>
    public abstract class StellarNetItem : ListViewItem<bool>
    {
        public PropertyValueBarView CompletedPercentage;

        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public StellarNetProgressViewModel StellarNetProgressViewModel { get; set; }

        protected override void Start()
        {
            if (CompletedPercentage != null && CompletedPercentage.PropertyData == null)
            {
                CompletedPercentage.PropertyData = new PropertyMetadataValue
                {
                    Min = 0f,
                    Max = 100f,
                    Name = "CompletedPercentage"
                };
            }
            base.Start();
        }
    }
}
