/*
 * Start wires the list in order: the template row serves as both element factory and reference
 * element before Items is assigned, then the current language is selected and the key bindings
 * set. Update only watches Ok, applying the list's SelectedItem and unloading this pop-up's scene.
 */
using System.Linq;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.LangSelPop.Views
{
    /// <summary>
    /// The language pop-up over the main menu: the languages listed one a row, the selection moved
    /// up and down; Ok makes the selected one the game's language and closes the pop-up.
    /// </summary>
    public class LanguageSelectionView : UiViewBase
    {
        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public LanguageListView LanguageList;
        public LanguageItemTemplate ItemTemplate;

        public LanguageSelectionView() : base(true)
        {
        }

        protected override void Start()
        {
            base.Start();
            LanguageList.ReferenceElementAsFactory(ItemTemplate.gameObject);
            LanguageList.SetReferenceElement(ItemTemplate.gameObject);
            LanguageList.Items = Languages.All.ToList();
            // IndexOf returns -1 when the current language is not in Languages.All, and that -1 is
            // passed on to SetSelectedIndex.
            LanguageList.SetSelectedIndex(LanguageList.Items.IndexOf(ResourceManager.Instance.CurrentLanguage));
            // Only the sound hangs on selection changes; the language itself changes on Ok alone.
            LanguageList.SelectionChanged += (s, a) => AudioService.PlayUiSound(UiSound.Selected);
            LanguageList.SetKeyBindings(InputManager.VerticalAxis);
        }

        private void Update()
        {
            if (!InputManager.Ok) return;
            AudioService.PlayUiSound(UiSound.Ok);
            // The language is set before the scene unloads.
            ResourceManager.Instance.CurrentLanguage = LanguageList.SelectedItem;
            UnitySceneNavigationService.UnloadScene(GameScenes.LangSelPop);
        }
    }
}
