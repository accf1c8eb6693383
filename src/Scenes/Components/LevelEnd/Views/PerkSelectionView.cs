namespace Assets.Scripts.Scenes.Components.LevelEnd.Views
{
    using global::System.Linq;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.System.Features;
    using Assets.Scripts.System.Features.Perks;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.ViewModels;

    /// <summary>
    /// The perk choice at a level's end: the perks on offer one a row, the selection moved up and
    /// down; Ok takes the selected perk, and the run goes back to the map.
    /// </summary>
    public class PerkSelectionView : UiViewBase
    {
        [Inject]
        public PerkSelectionViewModel PerkSelectionViewModel { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public PerkListView PerkList;
        public PerkDataTemplate PerkTemplate;

        public PerkSelectionView() : base(true)
        {
        }

        protected override void Start()
        {
            base.Start();
            PerkList.ReferenceElementAsFactory(PerkTemplate.gameObject);
            PerkList.SetReferenceElement(PerkTemplate.gameObject);
            PerkList.Items = PerkSelectionViewModel.GetPerksForSelection().Cast<IFeature>().ToList();
            PerkList.SelectionChanged += (s, a) => AudioService.PlayUiSound(UiSound.Selected);
            PerkList.SetKeyBindings(InputManager.VerticalAxis);
        }

        private void Update()
        {
            if (!InputManager.Ok) return;
            AudioService.PlayUiSound(UiSound.Ok);
            PerkSelectionViewModel.PerkSelected((IPerk) PerkList.SelectedItem);
        }
    }
}
