namespace Assets.Scripts.Scenes.Nightmare.Views
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Ui;
    using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Models.Levels;
    using Assets.Scripts.System.Services;
    using Assets.Scripts.System.ViewModels;
    using UnityEngine;

    /// <summary>
    /// The run map: on start the run's graph (the ship selection opens over it while no ship is
    /// chosen), its levels and lines drawn on the canvas, and its rings behind them. The vertical
    /// keys move the pointer among the levels the player can go to next, Ok starts the one
    /// pointed at (a merchant opens in place), Cancel ends the run. It takes keys only while it has
    /// the focus.
    /// </summary>
    public class GraphView : UiViewBase
    {
        public GameObject Canvas;
        public GameObject Pointer;
        public GraphBackgroundController GraphBackground;

        /// <summary>
        /// Pointer steps a second while a vertical key is held.
        /// </summary>
        private const float StepsPerSecond = 5f;

        #region Dependencies

        [Inject]
        public LevelManagerViewModel LevelManagerViewModel { get; set; }

        [Inject]
        public LevelController LevelController { get; set; }

        [Inject]
        public UiCreatorController UiCreatorController { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        #endregion

        private int _selected;

        public GraphView() : base(true)
        {
        }

        protected override void Start()
        {
            base.Start();
            LevelManagerViewModel.Initialize();
            var map = LevelController.Map;
            LevelManagerViewModel.AddNames(map);
            foreach (var point in map)
            {
                UiCreatorController.CreateLevelPointer(point, Canvas);
            }

            foreach (var line in map.Lines)
            {
                UiCreatorController.CreateGraphLine(line, Canvas);
            }

            GraphBackground.Initialize(map, LevelController.NrOfBosses);
            ShowPointer(NextLevels());
        }

        /// <summary>
        /// The levels after the last one played, or the first layer at the start of the run; from
        /// the top of the map down.
        /// </summary>
        private List<GraphPoint<LevelDetails>> NextLevels()
        {
            var map = LevelController.Map;
            var last = LevelController.CompletedLevels.LastOrDefault();
            var next = last == null
                ? map.Where(p => p.Level == map.FirstPoint.Level)
                : last.Connections.Select(c => c.GetChildPoint(last));
            return next.OrderByDescending(p => p.Position.y).ToList();
        }

        /// <summary>
        /// Puts the pointer on the level pointed at, which stays among the levels to go to.
        /// </summary>
        private void ShowPointer(List<GraphPoint<LevelDetails>> next)
        {
            if (next.Count == 0) return;
            _selected = Mathf.Clamp(_selected, 0, next.Count - 1);
            Pointer.transform.SetParent(Canvas.transform, false);
            Pointer.transform.localPosition = next[_selected].Position;
        }

        private void Update()
        {
            if (!LevelManagerViewModel.IsGraphViewFocused || LevelController.Map == null) return;
            var step = InputManager.VerticalAxis.GetAxis(StepsPerSecond);
            if (step != 0)
            {
                _selected += step > 0 ? 1 : -1;
                AudioService.PlayUiSound(UiSound.Selected);
            }

            var next = NextLevels();
            ShowPointer(next);
            if (InputManager.Ok && next.Count > 0)
            {
                AudioService.PlayUiSound(UiSound.Ok);
                LevelManagerViewModel.StartLevel(next[_selected]);
            }
        }

        protected override void OnBackPressed(BackPressedEventArgs args)
        {
            base.OnBackPressed(args);
            if (LevelManagerViewModel.IsGraphViewFocused) LevelManagerViewModel.GoToMainMenu();
        }
    }
}
