/*
 * Main menu screen. Injected controllers supply unlock state, language state and the view model
 * actions behind each button. Awake hides some objects, and Start wires every button to a view
 * model call or a Steam overlay web page, selects Continue or Start, and may open the language
 * popup. Activated and Deactivated register or clear the buttons used for automatic selection.
 * Each frame, Update eases the pointer graphic toward whichever button is selected.
 */
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Services;
using Steamworks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace Assets.Scripts.Scenes.MainMenu.Views
{
    public class MainMenuView : AutoObjectSelectionViewBase
    {
        [Inject] public MainMenuViewModel MainMenuViewModel { get; set; }
        [Inject] public IAudioService AudioService { get; set; }
        [Inject] public LanguageController LanguageController { get; set; }
        [Inject] public MetricsController MetricsController { get; set; }
        [Inject] public StellarNetController StellarNetController { get; set; }
        [Inject] public CartdridgeController CartdridgeController { get; set; }

        public Button StartButton;
        public Button QuitButton;
        public Button ContinueButton;
        public Button OptionsButton;
        public Button TutorialButton;
        public Button StellarNetButton;
        public Button AboutButton;
        public Button EndlessModeButton;
        public Button ReviewButton;
        public Button SwitchDLCButton;

        public GameObject Pointer;
        public GameObject XboxUserObj;
        public GameObject LostGalaxyBanner;
        public GameObject NormalBanner;

        public Button OstDlc;
        public Button GoldDlc;
        public Button ShipDlc;
        public Button Fb;
        public Button Patreon;
        public Button Twitter;

        private RectTransform _pointerTransform;
        /// <summary>
        /// Static, so it survives scene reloads: the language popup opens at most once per run of
        /// the application.
        /// </summary>
        private static bool _showedLang;

        public IoSignal StartGameSignal = new EmptyIoSignal();
        public IoSignal ExitGameSignal = new EmptyIoSignal();

        /// <summary>
        /// Horizontal offset that keeps the pointer 30 units left of the selected button's left
        /// edge.
        /// </summary>
        private const float XDelta = -30;
        /// <summary>
        /// Last selected button's RectTransform. It stays null until the first selection, and
        /// Update does nothing while it is null.
        /// </summary>
        public RectTransform _target;
        private GameObject _xboxObj;
        public MainMenuView()
        {
            UsesLocalisedComponents = true;
        }

        public void Init()
        {
            _pointerTransform = Pointer.GetComponent<RectTransform>();
        }

        protected override void Awake()
        {
            // These are hidden before base.Awake runs.
            SwitchDLCButton.gameObject.SetActive(false);
            LostGalaxyBanner.gameObject.SetActive(false);
            base.Awake();
        }

        /// <summary>
        /// Besides the localised labels, this also sets visibility from unlock state. Endless mode
        /// shows only once it is unlocked, and each DLC button shows only while its DLC is still
        /// locked.
        /// </summary>
        protected override void UpdateLanguageSpecificComponents()
        {
            StartButton.GetComponentInChildren<Text>().text = MenuStringResources.GameStart;
            QuitButton.GetComponentInChildren<Text>().text = MenuStringResources.GameQuit;
            // Passing true includes inactive children, because the Continue and Endless buttons
            // may be hidden when this runs.
            ContinueButton.GetComponentInChildren<Text>(true).text = MenuStringResources.GameContinue;
            TutorialButton.GetComponentInChildren<Text>().text = MenuStringResources.GameTutorial;
            AboutButton.GetComponentInChildren<Text>().text = MenuStringResources.GameAbout;
            OptionsButton.GetComponentInChildren<Text>().text = MenuStringResources.GameOptions;
            EndlessModeButton.GetComponentInChildren<Text>(true).text = ResourceManager.GetString("EndlessMode");

            EndlessModeButton.gameObject.SetActive(MetricsController.Metrics.OptionsData.IsEndlessUnlocked);

            var options = MetricsController.Metrics.OptionsData;
            OstDlc.gameObject.SetActive(!options.IsOstUnlocked);
            ShipDlc.gameObject.SetActive(!options.IsExtraSpacecraftsDlcUnlocked);
            GoldDlc.gameObject.SetActive(!options.IsGoldDlcUnlocked);
        }

        /// <summary>
        /// After a purchase, hides the Gold and Spacecrafts DLC buttons that are now unlocked. If
        /// any were hidden, focus moves back to the first child, in case the hidden button was
        /// selected, and consumables are offered.
        /// </summary>
        public void OnIapComplete()
        {
            var anyWasRemoved = false;
            if (MetricsController.Metrics.OptionsData.IsGoldDlcUnlocked)
            {
                GoldDlc.gameObject.SetActive(false);
                anyWasRemoved = true;
            }

            if (MetricsController.Metrics.OptionsData.IsExtraSpacecraftsDlcUnlocked)
            {
                ShipDlc.gameObject.SetActive(false);
                anyWasRemoved = true;
            }

            if (anyWasRemoved)
            {
                FocusFirstChild();
                CartdridgeController.OfferConsumables();
            }
        }

        protected override void Start()
        {
            // Sets the static Instance that other code can use to reach the live menu. OnDestroy
            // resets it to null.
            Instance = this;
            
            UpdatePropsIfNeeded();
            StellarNetController.CheckForUnlocks();
            base.Start();

            ContinueButton.gameObject.SetActive(MainMenuViewModel.HasContinue);

            // Initial focus goes to Continue when there is a game to continue, and otherwise to
            // Start.
            EventSystem.SetSelectedGameObject(!MainMenuViewModel.HasContinue
                ? StartButton.gameObject
                : ContinueButton.gameObject);

            OptionsButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { MainMenuViewModel.OpenOptions(); });
            QuitButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { MainMenuViewModel.Quit(); });
            ContinueButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok,
                () => { MainMenuViewModel.ContinueGame(); });
            StartButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { MainMenuViewModel.StartGame(); });
            TutorialButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok,
                () => { MainMenuViewModel.StartTutorial(); });
            AboutButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { MainMenuViewModel.OpenCredits(); });
            StellarNetButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok,
                () => { MainMenuViewModel.OpenStellarNet(); });
            EndlessModeButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok,
                () => { MainMenuViewModel.StartEndlessMode(); });
            ReviewButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok, ReviewGame);

            Patreon.gameObject.SetActive(false);

            OstDlc.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { OpenLink("https://links.example/soundtrack"); });
            ShipDlc.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { BuyStellarSpacecraftsDLC(); });
            GoldDlc.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { BuyGoldDLC(); });
            Fb.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { OpenLink("https://links.example/facebook"); });
            Patreon.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { OpenLink("https://links.example/patreon"); });
            Twitter.onClick.AddListenerWithSound(AudioService, UiSound.Ok, () => { OpenLink("https://links.example/twitter"); });
            SwitchDLCButton.onClick.AddListenerWithSound(AudioService, UiSound.Ok,
                () => { UnitySceneNavigationService.NavigateToAdditiveAsyncScene(GameScenes.LostGalaxy); });

            // Opens the language selection popup additively only when no language is configured
            // and it has not yet been shown in this run.
            if (!LanguageController.IsLanguageConfigured && !_showedLang)
            {
                UnitySceneNavigationService.NavigateToAdditiveAsyncScene(GameScenes.LangSelPop);
                _showedLang = true;
            }

            MetricsController.RefreshStatsAndLeaderboards();
        }

        private void OpenLink(string url)
        {
            // Opens the URL in the Steam in-game overlay instead of an external browser.
            SteamFriends.ActivateGameOverlayToWebPage(url);
        }

        public static MainMenuView Instance { get; set; }

        public void OnStartGame()
        {
            UnitySceneNavigationService.NavigateToScene(GameScenes.Nightmare);
        }

        public void OnExitGame()
        {
            ExitGameSignal.Dispatch();
        }

        protected override void OnGameObjectSelected(GameObject o)
        {
            // A sound plays only if an earlier selection exists, so the first automatic selection
            // at startup is silent.
            base.OnGameObjectSelected(o);
            if (_target != null)
            {
                AudioService.PlayUiSound(UiSound.Selected);
            }
            _target = o.GetComponent<RectTransform>();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
            ClearAutoSelect();
        }

        protected override void Activated()
        {
            base.Activated();
            // Registers buttons for auto-selection in groups. Endless mode and the DLC buttons
            // join only when the same unlock conditions that control their visibility hold.
            ConfigureAutoSelectAndFocusChild(ContinueButton.gameObject,
                StartButton.gameObject, TutorialButton.gameObject,
                OptionsButton.gameObject, AboutButton.gameObject,
                QuitButton.gameObject, StellarNetButton.gameObject, SwitchDLCButton.gameObject);
            ConfigureAutoSelectAndFocusChild(ReviewButton.gameObject);
            if (MetricsController.Metrics.OptionsData.IsEndlessUnlocked)
            {
                ConfigureAutoSelectAndFocusChild(EndlessModeButton.gameObject);
            }
            if (!MetricsController.Metrics.OptionsData.IsOstUnlocked)
            {
                ConfigureAutoSelectAndFocusChild(OstDlc.gameObject);
            }
            if (!MetricsController.Metrics.OptionsData.IsGoldDlcUnlocked)
            {
                ConfigureAutoSelectAndFocusChild(GoldDlc.gameObject);
            }
            ConfigureAutoSelectAndFocusChild(new[]
            {
                Fb.gameObject,
                Twitter.gameObject,
                Patreon.gameObject
            });
            if (!MetricsController.Metrics.OptionsData.IsExtraSpacecraftsDlcUnlocked)
            {
                ConfigureAutoSelectAndFocusChild(ShipDlc.gameObject);
            }
        }

        /// <summary>
        /// Moves the pointer 8% of the remaining distance each frame, so it slows as it nears the
        /// target. Example: a button 300 wide at y = 50 gives the target (-180, 50); a pointer at
        /// (0, 0) moves by (-14.4, 4).
        /// </summary>
        private void Update()
        {
            base.Update();
            if (_target == null)
            {
                return;
            }

            var pos = _pointerTransform.anchoredPosition;
            var targetPosition = new Vector2(-_target.sizeDelta.x / 2 + XDelta, _target.anchoredPosition.y);
            if (targetPosition != pos)
            {
                var xDelta = targetPosition.x - pos.x;
                var yDelta = targetPosition.y - pos.y;
                _pointerTransform.anchoredPosition += new Vector2(xDelta * .08f, yDelta * .08f);
            }
        }

        protected override void OnDestroy()
        {
            Instance = null;

            base.OnDestroy();
            // Unity's bool conversion of the object skips this when XboxUserObj is unassigned or
            // already destroyed.
            if (XboxUserObj)
            {
                XboxUserObj.GetComponent<Canvas>().enabled = false;
            }
        }

        private void BuyGoldDLC()
        {
            OpenLink("https://links.example/gold-dlc");
        }

        public void BuyStellarSpacecraftsDLC()
        {
            OpenLink("https://links.example/spacecrafts-dlc");
        }

        private void UpdatePropsIfNeeded()
        {
        }

        private void ReviewGame()
        {
            OpenLink("https://links.example/review");
        }
    }
}
