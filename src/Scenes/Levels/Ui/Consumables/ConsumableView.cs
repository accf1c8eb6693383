/*
 * Drives the HUD panel for the player's current consumable. It binds to the view model for points
 * and selection changes, to the current consumable for its count and active state, and to the
 * level state controller to show or hide the panel. Each frame, after a one-second grace period,
 * it reads input to activate or cycle consumables. It also animates the points bar toward its
 * target, resetting the bar and playing an effect when it fills. View-model events are registered
 * in Start and unregistered in OnDestroy.
 */
using Assets.Scripts.IOToolkit.ComponentModel.Binding;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Levels.Ui.Consumables
{
    public class ConsumableView : ViewBase
    {

        [Inject]
        public IInputManager Input { get; set; }

        [Inject]
        public ConsumableViewModel ViewModel { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        public GameObject ConsumableName;
        public GameObject ConsumableCount;
        public GameObject Panel;
        public Image Icon;
        private Color _panelDefaultColor;
        public GameObject ProgressBar;
        /// <summary>
        /// Fraction the progress bar animates toward. It can exceed 1 when points arrive faster
        /// than the bar grows.
        /// </summary>
        private float _targetProgress;
        public GameObject IncreaseFx;
        /// <summary>
        /// This handle and _activeBinding are kept so SetConsumable can unbind the old consumable
        /// before binding a new one.
        /// </summary>
        private DataBinding _countBinding;
        private DataBinding _activeBinding;
        /// <summary>
        /// True during the Start, Wave and Boss states and false during Cleanup, End and
        /// PlayerDead. It gates Update and sets the panel's visibility.
        /// </summary>
        private bool _isActive;
        private Image _panelImg;

        /// <summary>
        /// Update ignores input until this time, which is set to one second after Start.
        /// </summary>
        private float _activeTime;

        private LevelStateController _levelStateController;

        protected override void Start()
        {
            _activeTime = Time.time + 1f;

            base.Start();

            _panelImg = Panel.GetComponent<Image>();
            // Stored so the green active tint and the red failure tint can later be reverted.
            _panelDefaultColor = new Color(_panelImg.color.r, _panelImg.color.g, _panelImg.color.b, _panelImg.color.a);

            ViewModel.RegisterEvents();

            // Each points event only raises the target; Update then animates the bar toward it.
            Binder.Bind<ConsumableViewModel>(ViewModel, "PointsEarned", (vm) =>
            {
                IncrementConsumablePointsBar(vm.LastPointsEarned);
            });

            // Brings the bar to the consumable's stored points before any events arrive.
            ResetConsumablePointsBar();

            // Switching consumable rebinds count and active state, then snaps the bar to the new
            // consumable's progress without animation.
            Binder.Bind<ConsumableViewModel>(ViewModel, "CurrentConsumable", (vm) =>
                {
                    SetConsumable(vm.CurrentConsumable);
                    ResetConsumablePointsBar();
                }
            );

            // Applied once directly, so the initial selection is shown.
            SetConsumable(ViewModel.CurrentConsumable);

            // The assignment inside the call stores the controller in the field, so Update can
            // later check for Pause.
            Binder.Bind<LevelStateController>(
                _levelStateController = ViewModel.LevelStateController.Proxy,
                "CurrentState",
                (ls) =>
                {
                    // States not listed, such as Pause, leave _isActive unchanged but still
                    // reapply the panel's visibility.
                    switch (ls.CurrentState)
                    {
                        case LevelState.Start:
                        case LevelState.Wave:
                        case LevelState.Boss:
                            _isActive = true;
                            break;
                        case LevelState.Cleanup:
                        case LevelState.End:
                        case LevelState.PlayerDead:
                            _isActive = false;
                            break;
                    }
                    Panel.SetActive(_isActive);
                },
                true
            );
        }

        /// <summary>
        /// Pairs with RegisterEvents in Start.
        /// </summary>
        protected override void OnDestroy()
        {
            ViewModel.UnregisterEvents();
            base.OnDestroy();
        }

        private void IncrementConsumablePointsBar(float value)
        {
            // Assumes a current consumable is set. Points become a bar fraction: 25 points toward
            // a 100-point increase add 0.25 to the target.
            _targetProgress += value / ViewModel.CurrentConsumable.PointsToIncrease;
        }

        private void ResetConsumablePointsBar()
        {
            if (ViewModel.CurrentConsumable == null)
            {
                return;
            }

            // Snaps the bar to the stored points fraction, so 40 of 100 points gives scale 0.4.
            // The target is set to match, so Update leaves the bar still.
            var f = ViewModel.CurrentConsumable.CurrentPoints / ViewModel.CurrentConsumable.PointsToIncrease;
            ProgressBar.transform.localScale = new Vector2(f, 1f);
            _targetProgress = f;
        }

        private void SetConsumable(IConsumable c)
        {
            if (_countBinding != null)
            {
                Binder.Unbind(_countBinding);
            }

            if(_activeBinding != null)
            {
                Binder.Unbind(_activeBinding);
            }

            // A null consumable destroys this view's whole GameObject, after the old bindings are
            // released.
            if (c == null)
            {
                Destroy(gameObject);
                return;
            }

            ConsumableName.GetComponent<Text>().text = c.GetName();

            // The returned handles are stored so the next switch can unbind them.
            _countBinding = Binder.Bind<IConsumable>(c, "ActiveCount", (newc) =>
            {
                ConsumableCount.GetComponent<Text>().text = newc.ActiveCount.ToString();
            }, true);

            _activeBinding = Binder.Bind<IConsumable>(c, "IsActive", (newc) =>
            {
                if (newc.IsActive)
                {
                    // Active tints the panel green at the default alpha; inactive restores the
                    // default colour.
                    StartCoroutine(ChangePanelColor(new Color(0f, 1f, 0f, _panelDefaultColor.a)));
                }
                else
                {
                    StartCoroutine(ChangePanelColor(_panelDefaultColor));
                }

            }, true);

            var n = c.Id;

            Icon.LoadSprite("Sprites/UI/Consumables/", n);
        }

        private void Update()
        {
            // Early returns in order: the grace period, an inactive level state, then no
            // consumable. Each one skips both input handling and bar animation.
            if (Time.time < _activeTime) return;

            if (!_isActive)
            {
                return;
            }

            if (ViewModel.CurrentConsumable == null)
            {
                return;
            }

            // Cleared on each processed frame and set again only while activation input is held
            // outside Pause, so PlayerController sees a per-frame flag.
            PlayerController.IsUsingConsumable = false;

            // Activation takes priority. Cycling left or right is read only when activation is not
            // pressed or the level is paused.
            if (Input.ConsumableActivate && _levelStateController.CurrentState != LevelState.Pause)
            {
                PlayerController.IsUsingConsumable = true;

                // A failed activation flashes the panel red.
                if (!ViewModel.Activate())
                {
                    ReportCantActivate();
                }
            }
            else if (Input.ConsumableCycleLeft)
            {
                ViewModel.CycleLeft();
            }
            else if (Input.ConsumableCycleRight)
            {
                ViewModel.CycleRight();
            }

            // The full check runs before growth. At scale 1 or more, the bar snaps back to the
            // stored fraction and the increase effect plays. Otherwise the bar grows by one unit
            // per second up to the target, so going from 0.2 to 0.5 takes about 0.3 seconds.
            if (ProgressBar.transform.localScale.x >= 1f)
            {
                ResetConsumablePointsBar();
                FireIncreaseFx();
            }
            else if (ProgressBar.transform.localScale.x < _targetProgress)
            {
                var f = Mathf.Min(ProgressBar.transform.localScale.x + Time.deltaTime * 1f, _targetProgress);
                ProgressBar.transform.localScale = new Vector2(f, 1f);
            }
        }

        private void FireIncreaseFx()
        {
            IncreaseFx.GetComponent<Animator>().SetTrigger("IncreaseCount");
        }

        private void ReportCantActivate()
        {
            // A coroutine that restores the default colour is handed to Coroutiner with 1f, then
            // the panel is tinted red at its default alpha.
            Coroutiner.StartCoroutine(ChangePanelColor(_panelDefaultColor), 1f);
            _panelImg.color = new Color(1f, 0f, 0f, _panelDefaultColor.a);
        }

        /// <summary>
        /// Applies the colour's RGB at once while keeping the image's current alpha, then yields
        /// once, so the whole change happens on the coroutine's first step.
        /// </summary>
        private IEnumerator ChangePanelColor(Color c)
        {
            _panelImg.color = new Color(c.r, c.g, c.b, _panelImg.color.a);
            yield return 0;
        }
    }
}
