// The host's scene table: for each scene the game loads, the root objects that scene holds — its
// context (the scene's own context class, else UiContextBase) and the scene-placed views and
// behaviours whose jobs the code has, with the serialized values those jobs read set as the scene
// sets them. Engine scenes are not written: every other serialized reference gets a blank
// placeholder from the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.About.Views;
using Assets.Scripts.Scenes.Components.GameOver;
using Assets.Scripts.Scenes.Components.GameOver.Views;
using Assets.Scripts.Scenes.Components.LevelEnd;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
using Assets.Scripts.Scenes.Components.LevelEnd.Views;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.LangSelPop.Views;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.Scenes.Levels.Ui.Consumables;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.LostGalaxy;
using Assets.Scripts.Scenes.MainMenu;
using Assets.Scripts.Scenes.MainMenu.Views;
using Assets.Scripts.Scenes.MissionRewards.Views;
using Assets.Scripts.Scenes.Nightmare;
using Assets.Scripts.Scenes.Nightmare.Views;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.Scenes.Options.Views;
using Assets.Scripts.Scenes.PauseMenu.Views;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.Scenes.StellarNet.Controls;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Views;
using Assets.Scripts.Scenes.StellarNet.Views;
using Assets.Scripts.Scenes.Tutorial.Views;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Behaviours.UI;
using Assets.Scripts.System.Input;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.Unity.Services;
using Assets.Scripts.Unity.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Headless;

namespace Host
{
    public static class SceneTable
    {
        /// <summary>The root components of the scenes loaded since Register, in the order they were created.</summary>
        public static readonly List<Component> Roots = new List<Component>();

        public static void Register()
        {
            Roots.Clear();
            Scene("MainData", MainData);
            Scene("MainMenu", () =>
            {
                Root<MainMenuContext>();
                Root<MenuSceneriesView>();
                var menu = Ui<MainMenuView>();
                menu.XboxUserObj = Child(menu, "XboxUser", typeof(Canvas));
                // The entries stand in a column, top to bottom, so the arrows move between them.
                Column(menu.ContinueButton, menu.StartButton, menu.EndlessModeButton, menu.TutorialButton,
                    menu.OptionsButton, menu.StellarNetButton, menu.AboutButton, menu.QuitButton, menu.ReviewButton,
                    menu.SwitchDLCButton, menu.OstDlc, menu.GoldDlc, menu.ShipDlc, menu.Fb, menu.Twitter, menu.Patreon);
            });
            Scene("Nightmare", () =>
            {
                Root<NightmareContext>();
                var background = Ui<GraphBackgroundController>();
                // The map's rings are copies of a prefab that holds the ring's view.
                background.GraphBgCircle =
                    Player.Prefab("GraphBgCircle", typeof(RectTransform), typeof(Image), typeof(GraphCircleBackgroundView));
                var map = Ui<GraphView>();
                map.GraphBackground = background;
                map.Canvas = Child(map, "Canvas");
                map.Pointer = Child(map.Canvas.transform, "Pointer", typeof(Image));
            });
            Scene("SpacecraftSelectionMenu", () =>
            {
                Root<UiContextBase>();
                var selection = Ui<SpacecraftSelectionView>();
                selection.Backgrounds = Ui<SelectionBackgroundManager>();
                selection.SpacecraftPage = Child(selection, "Spacecrafts");
                selection.ConsumableView = Child(selection.SpacecraftPage.transform, "Consumable").AddComponent<PlayerConsumableView>();
                selection.WeaponPage = Child(selection, "Weapons");
                selection.ConsumablePage = Child(selection, "Consumables");
                selection.CartridgePage = Child(selection, "Cartridges");
                selection.ConfirmationPage = Child(selection, "Confirmation", typeof(SetupConfirmationDataTemplate));
                selection.SpacecraftTemplate =
                    Player.Prefab("SpacecraftTemplate", typeof(RectTransform), typeof(Image), typeof(SpacecraftSelectionDataTemplate));
                selection.SpacecraftWithSlotsTemplate =
                    Player.Prefab("SpacecraftWithSlotsTemplate", typeof(RectTransform), typeof(Image), typeof(SpacecraftSelectionWithSlotsTemplate));
                selection.ItemTemplate = Player.Prefab("ItemTemplate", typeof(RectTransform), typeof(Text));
            });
            Scene("Levels", () =>
            {
                // Right after the context, which launches at its Start, so the log is there before the level starts.
                Root<LevelStateLog>().Context = Root<LevelsContext>();
                Root<SceneriesView>();
                // The area that ships on a transient path leave the level through, off the drops' Default layer.
                var area = Root<TransientControlView>().gameObject;
                area.AddComponent<BoxCollider2D>().isTrigger = true;
                area.layer = LayerMask.NameToLayer("Ignore Raycast");
                var hud = Ui<HUDView>();
                hud.gameObject.AddComponent<Canvas>();
                hud.HealthGameObject = HealthBar(hud);
                Meter(hud);
                Ui<LevelManagerView>();
            });
            Scene("LevelEnd", () =>
            {
                Root<LevelEndContext>();
                var choice = Ui<PerkSelectionView>();
                choice.PerkList = Child(choice, "Perks").AddComponent<PerkListView>();
                // The row that each perk's row copies, hidden: its name and its background.
                var perk = choice.PerkTemplate = Child(choice.PerkList, "Perk").AddComponent<PerkDataTemplate>();
                perk.PerkName = Child(perk, "Name", typeof(Text));
                perk.PerkBg = Child(perk, "Background", typeof(Image));
                perk.gameObject.SetActive(false);
            });
            Scene("MissionRewards", () =>
            {
                Root<UiContextBase>();
                var rewards = Ui<MissionRewardControllerView>();
                // The panel slides off through its parent as the player moves on.
                var frame = new GameObject("Rewards");
                frame.AddComponent<RectTransform>();
                rewards.transform.SetParent(frame.transform, false);
                // The OK button's label types out what the button does next.
                rewards.Ok.GetComponentInChildren<Text>().gameObject.AddComponent<TextAnimator>();
                rewards.Ok.onClick.AddListener(rewards.ButtonClick);
                rewards.MainObject = Child(rewards, "Roulette").AddComponent<MissionRouletteControllerView>();
                // The roulette's cartridge is hidden until it spins.
                rewards.MainObject.Template = Child(rewards.MainObject, "Template").AddComponent<CartdridgeTemplate>();
                // The reward's name types out as the roulette stops on it.
                rewards.MainObject.Template.Name = Child(rewards.MainObject.Template, "Name", typeof(Text), typeof(TextAnimator)).GetComponent<Text>();
                rewards.MainObject.Template.gameObject.SetActive(false);
            });
            Scene("GameOver", () =>
            {
                Root<GameOverContext>();
                Panel<MainPanelView>(panel => panel.OnRetry, panel => panel.OnMainMenu);
                Ui<KillingLogPanelView>();
            });
            Scene("RunCompleted", () =>
            {
                Root<GameOverContext>();
                Panel<RunEndedPanelView>(panel => panel.OnMainMenu);
                Ui<KillingLogPanelView>();
            });
            Scene("EndlessMode", () => { Root<UiContextBase>(); Ui<EndlessModeView>(); });
            Scene("EndlessGameOver", () => { Root<GameOverContext>(); Panel<EndlessMainPanelView>(panel => panel.OnRetry, panel => panel.OnMainMenu); });
            Scene("Consumables", () =>
            {
                Root<UiContextBase>();
                var view = Ui<ConsumableView>();
                view.Panel = Child(view, "Panel", typeof(Image));
                view.ConsumableName = Child(view, "Name", typeof(Text));
                view.ConsumableCount = Child(view, "Count", typeof(Text));
                view.IncreaseFx = Child(view, "IncreaseFx", typeof(Animator));
            });
            Scene("PauseMenu", () =>
            {
                Root<UiContextBase>();
                var menu = Ui<PauseMenuView>();
                Column(menu.ResumeButton, menu.MainMenuButton, menu.OptionsButton, menu.ExitButton);
            });
            Scene("Options", () =>
            {
                Root<UiContextBase>();
                // The pages are children of the options list, which the screen's view pages.
                var options = Ui<OptionsView>();
                var pages = options.Pages = Child(options, "Pages").AddComponent<OptionsListView>();
                var audio = options.AudioPage = Page<OptionsAudioView>(pages);
                audio.Background = Bar(audio, "Background");
                audio.Sfx = Bar(audio, "Sfx");
                audio.Laser = Bar(audio, "Laser");
                audio.ExpNMisc = Bar(audio, "ExpNMisc");
                SelectableButtons(audio);
                ExplicitColumn(audio.Background.GetComponentInParent<Button>(), audio.Sfx.GetComponentInParent<Button>(),
                    audio.Laser.GetComponentInParent<Button>(), audio.ExpNMisc.GetComponentInParent<Button>(), audio.SetDefaultButton);
                var game = options.GameDataPage = Page<GameDataView>(pages);
                SelectableButtons(game);
                ExplicitColumn(game.DifficultyButton, game.GlassCannon, game.GoldUiButton, game.LostModeButton);
                var remapper = options.ControlsPage = Page<InputRemapperView>(pages);
                var edit = SelectableButton(remapper, "EditControls");
                var reset = SelectableButton(remapper, "SetDefault");
                ExplicitColumn(edit, reset);
                remapper.EditControlsButton = edit.gameObject;
                remapper.SetDefaultButton = reset.gameObject;
                remapper.ListParent = Child(remapper, "List");
                // The row template: the action's name and its key's icon.
                var row = Child(remapper.ListParent.transform, "Row").AddComponent<KeyMapperDisplay>();
                row.Action = Child(row, "Action", typeof(Text)).GetComponent<Text>();
                row.Key = Child(row, "Key").AddComponent<InputKeyDisplayController>();
                remapper.ReferenceObj = row.gameObject;
            });
            Scene("StellarNet", () =>
            {
                Root<UiContextBase>();
                // The tabs are the children of Lists, paged by the horizontal axis; each has its
                // header, a child of Headers in the same order.
                var screen = Ui<StellarNetItemList>();
                screen.Headers = Child(screen, "Headers", typeof(HeaderController));
                screen.Lists = Child(screen, "Lists");
                screen.RefGo = Child(screen, "Tab");
                Tab(screen, "Overview", typeof(StellarNetItemList).Assembly.GetType("Assets.Scripts.Scenes.StellarNet.Views.OverviewListItemTemplate"));
                Tab<FeatureListItemTemplate>(screen, "Perks");
                Tab<FeatureListItemTemplate>(screen, "Consumables").ShowConsumables = true;
                Tab<BossListItemTemplate>(screen, "Bosses");
                Tab<SpacecraftListItemTemplate>(screen, "Spacecrafts");
                Tab<MissionListItemTemplate>(screen, "Missions");
            });
            Scene("Tutorial", () =>
            {
                Root<UiContextBase>();
                // The pages side by side under one parent, beside the page that places them; the
                // last one leads back to the menu.
                var tutorial = Ui<TutorialControlView>();
                var pages = Child(tutorial, "Pages").transform;
                tutorial.GameSetupDataTemplate = Child(pages, "Page");
                tutorial.Intro = Child(pages, "Intro", typeof(TutorialDataTemplate));
                tutorial.TutorialPanels = new[]
                {
                    Child(pages, "Panel1", typeof(TutorialDataTemplate)),
                    Child(pages, "Panel2", typeof(TutorialDataTemplate)),
                    Child(pages, "Panel3", typeof(TutorialDataTemplate))
                };
                tutorial.Confirmation = Child(pages, "Confirmation", typeof(ConfirmationDataTemplate));
                // Only the first page starts shown; each of the others starts as it is paged to.
                foreach (var hidden in tutorial.TutorialPanels.Concat(new[] { tutorial.Confirmation })) hidden.SetActive(false);
                tutorial.LeftArrow = Child(tutorial, "LeftArrow", typeof(Animator));
                tutorial.RightArrow = Child(tutorial, "RightArrow", typeof(Animator));
            });
            Scene("About", () => { Root<UiContextBase>(); Ui<AboutView>(); });
            Scene("LangSelPop", () =>
            {
                Root<UiContextBase>();
                var popUp = Ui<LanguageSelectionView>();
                popUp.LanguageList = Child(popUp, "Languages").AddComponent<LanguageListView>();
                // The row that each language's row copies: its name and its highlight.
                popUp.ItemTemplate = Child(popUp.LanguageList, "Language").AddComponent<LanguageItemTemplate>();
                popUp.ItemTemplate.Text = Child(popUp.ItemTemplate, "Name").AddComponent<Text>();
                popUp.ItemTemplate.gameObject.SetActive(false);
            });
            Scene("LostGalaxy", () =>
            {
                Root<UiContextBase>();
                var script = Ui<LostGalaxyScript>();
                var back = SelectableButton(script, "Back");
                back.onClick.AddListener(script.CancelClicked);
                script.Buttons = new[] { back.gameObject };
                // The description, a bullet before each of its lines.
                Child(script, "Description", typeof(Text)).AddComponent<DescTextSetter>().ResourceId = "LostGalaxyDesc";
            });
        }

        /// <summary>
        /// The boot scene: the splash fades in, the bundles load, the main menu loads beside it, then
        /// the boot scene unloads. The lifecycle and Steam objects outlive it; the boot scene has
        /// nothing to select, so no event system.
        /// </summary>
        private static void MainData()
        {
            Root<UiContextBase>();
            // The splash starts first and holds the menu's loader disabled until the splash ends.
            var boot = new GameObject("Boot");
            var splash = boot.AddComponent<ActivateObjectsOnStart>();
            var loader = boot.AddComponent<LoadSceneAfterAsyncSceneLoadBehaviour>();
            loader.LoadThisScene = GameScenes.MainMenu;
            loader.Additive = true;
            splash.LoadSceneBehaviour = loader;
            splash.FadeBehaviour = Laid<OpeningFadeInOutBehaviour>();
            splash.SaveIndicator = Laid<OpeningFadeInOutBehaviour>();
            splash.AllSceneBehaviour = Laid<OpeningFadeInOutBehaviour>();
            Root<CameraResolutionControl>();
            // The frame rate limiter is internal to the game's assembly; the scene holds it all the same.
            var limiter = typeof(CameraResolutionControl).Assembly.GetType("Assets.Scripts.System.Behaviours.FrameRateLimiter");
            Roots.Add(new GameObject(limiter.Name).AddComponent(limiter));
            Root<HideMouseCursorBehaviour>();
            Persistent<GameLifecycleBehavior>();
            Root<SteamManager>();
            Persistent<SteamStatManager>();
        }

        private static bool _eventSystemPlaced;

        private static void Scene(string name, Action build)
        {
            Player.RegisterScene(name, () =>
            {
                _eventSystemPlaced = false;
                build();
            });
        }

        private static T Root<T>() where T : Component
        {
            var root = new GameObject(typeof(T).Name).AddComponent<T>();
            Roots.Add(root);
            return root;
        }

        /// <summary>
        /// A root of a UI scene: laid out by a RectTransform, as everything under a canvas. Every UI
        /// scene holds its own event system, which keeps the selected object and reads the keys.
        /// </summary>
        private static T Ui<T>() where T : Component
        {
            if (!_eventSystemPlaced) new GameObject("EventSystem").AddComponent<EventSystem>();
            _eventSystemPlaced = true;
            return Laid<T>();
        }

        /// <summary>A root laid out by a RectTransform.</summary>
        private static T Laid<T>() where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.AddComponent<RectTransform>();
            var view = go.AddComponent<T>();
            Roots.Add(view);
            SelectableButtons(view);
            return view;
        }

        /// <summary>
        /// The buttons a screen lays out are selectable: each carries the EventTrigger through which
        /// the screen follows the selection, and its label.
        /// </summary>
        private static void SelectableButtons(Component view)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = view.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType != typeof(Button) || field.GetValue(view) != null) continue;
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)) continue;
                    field.SetValue(view, SelectableButton(view, field.Name));
                }
            }
        }

        private static Button SelectableButton(Component parent, string name)
        {
            var button = Child(parent, name, typeof(EventTrigger));
            Child(button.transform, "Text", typeof(Text));
            return button.AddComponent<Button>();
        }

        /// <summary>Lays the selectables out in a column, the first at the top.</summary>
        private static void Column(params Selectable[] selectables)
        {
            for (var i = 0; i < selectables.Length; i++)
                ((RectTransform)selectables[i].transform).anchoredPosition = new Vector2(0f, -40f * i);
        }

        /// <summary>Lays the buttons out in a column, each naming its neighbours above and below.</summary>
        private static void ExplicitColumn(params Selectable[] selectables)
        {
            Column(selectables);
            for (var i = 0; i < selectables.Length; i++)
            {
                selectables[i].navigation = new Navigation
                {
                    mode = Navigation.Mode.Explicit,
                    selectOnUp = i > 0 ? selectables[i - 1] : null,
                    selectOnDown = i + 1 < selectables.Length ? selectables[i + 1] : null
                };
            }
        }

        private static T Tab<T>(StellarNetItemList screen, string name) where T : StellarNetItem
        {
            return (T)Tab(screen, name, typeof(T));
        }

        /// <summary>
        /// A StellarNet tab and its header: its completion bar, and the list of its rows beside the
        /// reference row that places them.
        /// </summary>
        private static StellarNetItem Tab(StellarNetItemList screen, string name, Type template)
        {
            Child(screen.Headers.transform, name);
            var tab = (StellarNetItem)Child(screen.Lists.transform, name).AddComponent(template);
            tab.CompletedPercentage = ValueBar(tab, "Completed");
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            foreach (var field in new[] { "ListParent", "ReferenceObj", "ListContainer", "SelectedElementReference" })
            {
                var placed = template.GetField(field, flags);
                if (placed != null) placed.SetValue(tab, Child(tab, field));
            }
            return tab;
        }

        /// <summary>A page of a list view: a child of the list.</summary>
        private static T Page<T>(Component list) where T : Component
        {
            return Child(list, typeof(T).Name).AddComponent<T>();
        }

        /// <summary>A child laid out in the parent's UI tree, holding the given components.</summary>
        private static GameObject Child(Component parent, string name, params Type[] components)
        {
            var child = new GameObject(name);
            child.AddComponent<RectTransform>();
            child.transform.SetParent(parent.transform, false);
            foreach (var type in components) child.AddComponent(type);
            return child;
        }

        /// <summary>A volume bar inside the button that steps it (its AudioButtonHandler).</summary>
        private static PropertyValueBarView Bar(Component parent, string name)
        {
            var buttons = Child(parent, name + "Buttons", typeof(Button), typeof(EventTrigger)).AddComponent<AudioButtonHandler>();
            buttons.GetComponent<Button>().onClick.AddListener(buttons.Submit);
            return ValueBar(buttons, name);
        }

        /// <summary>A value bar: its name, its animated number, the bar and the preview bars.</summary>
        private static PropertyValueBarView ValueBar(Component parent, string name)
        {
            var bar = Child(parent, name).AddComponent<PropertyValueBarView>();
            bar.PropName = Child(bar, "Name", typeof(Text));
            bar.PropValue = Child(bar, "Value", typeof(Text), typeof(NumberAnimator));
            bar.BarValue = Child(bar, "Bar", typeof(Image));
            bar.PreviewValue = Child(bar, "Preview", typeof(Image));
            bar.PreviewBg = Child(bar, "PreviewBackground", typeof(Image));
            return bar;
        }

        /// <summary>
        /// A panel whose buttons are its children, one below the other, as the game-over panels lay
        /// them out: each button named after the panel's handler its click calls.
        /// </summary>
        private static void Panel<T>(params Func<T, UnityAction>[] clicks) where T : Component
        {
            var panel = Ui<T>();
            var buttons = new List<Selectable>();
            foreach (var click in clicks.Select(click => click(panel)))
            {
                var button = SelectableButton(panel, click.Method.Name.Substring(2));
                button.onClick.AddListener(click);
                buttons.Add(button);
            }
            Column(buttons.ToArray());
        }

        /// <summary>
        /// The player's health bar: its frame, which pulses at low health, and the bar, which
        /// flashes as it heals; it shakes as damage is taken. The effects are off until called for.
        /// </summary>
        private static GameObject HealthBar(Component hud)
        {
            var health = Child(hud, "Health", typeof(HealthBarDamageTakenBehaviour)).AddComponent<PlayerHealthView>();
            health.HealthContainer = Child(health, "Container", typeof(Image), typeof(HealthBarLowHealthBehaviour));
            health.HealthBar = Child(health, "Bar", typeof(Image), typeof(HealthBarHealingBehaviour));
            foreach (var effect in health.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!(effect is PlayerHealthView)) effect.enabled = false;
            }
            return health.gameObject;
        }

        /// <summary>The level's progress bar, 400 wide: the wave marker it copies for each wave, and the fill.</summary>
        private static void Meter(Component hud)
        {
            var meter = Child(hud, "LevelMeter").AddComponent<LevelMeter>();
            meter.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
            meter.WaveParent = Child(meter, "Waves");
            meter.WavePrefab = Child(meter.WaveParent.transform, "Wave", typeof(Image));
            meter.CompletationObject = Child(meter, "Completion", typeof(Image)).GetComponent<RectTransform>();
            meter.CompletationObject.sizeDelta = new Vector2(0, 20);
        }

        private static T Persistent<T>() where T : Component
        {
            var component = Root<T>();
            component.gameObject.AddComponent<DontDestroyOnLoadBehaviour>();
            return component;
        }
    }
}
