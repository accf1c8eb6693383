/*
 * Pages horizontally through the tutorial. Start adds a MenuListView to the template's parent
 * whose pages are, in order, the intro, each tutorial panel and the confirmation page. Each page
 * change plays a sound and updates the left and right arrow animators from whether the list can
 * move back or forward.
 */
namespace Assets.Scripts.Scenes.Tutorial.Views
{
    using global::System.Collections.Generic;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Ui.Primitives;
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
    using Assets.Scripts.System.Services;
    using UnityEngine;

    public class TutorialControlView : ViewBase
    {
        public GameObject Intro;
        public GameObject[] TutorialPanels;
        public GameObject Confirmation;
        public GameObject LeftArrow;
        public GameObject RightArrow;
        public GameObject GameSetupDataTemplate;

        private const string IndicatorEnableName = "IsEnable";
        private const string IndicatorTriggerName = "Clear";

        #region Inject

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        #endregion

        private MenuListView _listView;

        protected override void Start()
        {
            base.Start();

            _listView = GameSetupDataTemplate.transform.parent.gameObject.AddComponent<MenuListView>();

            var refRect = GameSetupDataTemplate.GetComponent<RectTransform>();
            // Each entry takes this view's own size, so one page fills the whole view.
            _listView.ElementSize = GetComponent<RectTransform>().sizeDelta;
            _listView.FirstElementPosition = refRect.transform.position;

            _listView.Panel = new StackPanel { Orientation = ListViewOrientation.Horizontal };
            _listView.ElementRef = GameSetupDataTemplate;
            _listView.SetKeyBindings(InputManager.HorizontalAxis);

            int elem = 0;
            // The item count is 2 plus the panel count. With 3 panels there are 5 items, matching
            // the intro, 3 panels and confirmation collected below.
            _listView.Items = new List<bool> { true, true };
            for (int i = 0; i < TutorialPanels.Length; i++)
            {
                _listView.Items.Add(true);
            }

            var items = new List<GameObject>();
            items.Add(Intro);
            items.AddRange(TutorialPanels);
            items.Add(Confirmation);

            // Pages are handed out in order through the captured elem counter, ignoring the
            // argument. This relies on one call per item in item order; a further call past the
            // end throws ArgumentOutOfRangeException.
            _listView.ItemCreator = _ => items[elem++];

            _listView.SelectionChanged += (s, a) =>
            {
                UpdateArrows();
            };
        }

        private void UpdateArrows()
        {
            AudioService.PlayUiSound(UiSound.Ok);

            var leftArr = LeftArrow.GetComponent<Animator>();
            var rightArr = RightArrow.GetComponent<Animator>();

            // Both arrows get the "Clear" trigger on every change. The bools then enable each
            // arrow only when a page exists in that direction.
            leftArr.SetTrigger(IndicatorTriggerName);
            rightArr.SetTrigger(IndicatorTriggerName);

            leftArr.SetBool(IndicatorEnableName, _listView.CanGoPrevious);
            rightArr.SetBool(IndicatorEnableName, _listView.CanGoNext);
        }
    }
}
