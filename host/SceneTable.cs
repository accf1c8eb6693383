// The host's scene table: for each scene the game loads, the root objects that scene holds — its
// context (the scene's own context class, else UiContextBase) and the scene-placed views and
// behaviours whose jobs the code has, with the serialized values those jobs read set as the scene
// sets them. Engine scenes are not written: every other serialized reference gets a blank
// placeholder from the engine stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.About.Views;
using Assets.Scripts.Scenes.Components.GameOver;
using Assets.Scripts.Scenes.Components.GameOver.Views;
using Assets.Scripts.Scenes.Components.LevelEnd;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
using Assets.Scripts.Scenes.Components.LevelEnd.Views;
using Assets.Scripts.Scenes.Components.Ui;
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
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.Scenes.PauseMenu.Views;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.Scenes.StellarNet.Views;
using Assets.Scripts.Scenes.Tutorial.Views;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.Unity.Services;
using Assets.Scripts.Unity.Views;
using UnityEngine;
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
                // The map's rings are copies of a prefab that holds the ring's view.
                Ui<GraphBackgroundController>().GraphBgCircle =
                    Player.Prefab("GraphBgCircle", typeof(RectTransform), typeof(Image), typeof(GraphCircleBackgroundView));
            });
            Scene("SpacecraftSelectionMenu", () => { Root<UiContextBase>(); Ui<SelectionBackgroundManager>(); });
            Scene("Levels", () =>
            {
                Root<LevelsContext>();
                Root<SceneriesView>();
                // The area that ships on a transient path leave the level through.
                Root<TransientControlView>().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
                Ui<HUDView>().gameObject.AddComponent<Canvas>();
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
                rewards.MainObject = Child(rewards, "Roulette").AddComponent<MissionRouletteControllerView>();
                // The roulette's cartridge is hidden until it spins.
                rewards.MainObject.Template = Child(rewards.MainObject, "Template").AddComponent<CartdridgeTemplate>();
                rewards.MainObject.Template.gameObject.SetActive(false);
            });
            Scene("GameOver", () => { Root<GameOverContext>(); Panel<MainPanelView>(); Ui<KillingLogPanelView>(); });
            Scene("RunCompleted", () => { Root<GameOverContext>(); Panel<RunEndedPanelView>(); Ui<KillingLogPanelView>(); });
            Scene("EndlessMode", () => { Root<UiContextBase>(); Ui<EndlessModeView>(); });
            Scene("EndlessGameOver", () => { Root<GameOverContext>(); Panel<EndlessMainPanelView>(); });
            Scene("Consumables", () =>
            {
                Root<UiContextBase>();
                var view = Ui<ConsumableView>();
                view.Panel = Child(view, "Panel", typeof(Image));
                view.ConsumableName = Child(view, "Name", typeof(Text));
                view.ConsumableCount = Child(view, "Count", typeof(Text));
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
                var audio = Ui<OptionsAudioView>();
                audio.Background = Bar(audio, "Background");
                audio.Sfx = Bar(audio, "Sfx");
                audio.Laser = Bar(audio, "Laser");
                audio.ExpNMisc = Bar(audio, "ExpNMisc");
                Ui<GameDataView>();
                var remapper = Ui<InputRemapperView>();
                remapper.EditControlsButton = SelectableButton(remapper, "EditControls").gameObject;
                remapper.SetDefaultButton = SelectableButton(remapper, "SetDefault").gameObject;
            });
            Scene("StellarNet", () => { Root<UiContextBase>(); Ui<StellarNetItemList>(); });
            Scene("Tutorial", () => { Root<UiContextBase>(); Ui<TutorialControlView>(); });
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
                script.Buttons = new[] { SelectableButton(script, "Back").gameObject };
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
            var boot = new GameObject("Boot");
            var loader = boot.AddComponent<LoadSceneAfterAsyncSceneLoadBehaviour>();
            loader.LoadThisScene = GameScenes.MainMenu;
            loader.Additive = true;
            var splash = boot.AddComponent<ActivateObjectsOnStart>();
            splash.LoadSceneBehaviour = loader;
            splash.FadeBehaviour = Laid<OpeningFadeInOutBehaviour>();
            splash.SaveIndicator = Laid<OpeningFadeInOutBehaviour>();
            splash.AllSceneBehaviour = Laid<OpeningFadeInOutBehaviour>();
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
            var button = new GameObject(name);
            button.AddComponent<RectTransform>();
            button.transform.SetParent(parent.transform, false);
            button.AddComponent<EventTrigger>();
            var label = new GameObject("Text");
            label.AddComponent<RectTransform>();
            label.transform.SetParent(button.transform, false);
            label.AddComponent<Text>();
            return button.AddComponent<Button>();
        }

        /// <summary>Lays the selectables out in a column, the first at the top.</summary>
        private static void Column(params Selectable[] selectables)
        {
            for (var i = 0; i < selectables.Length; i++)
                ((RectTransform)selectables[i].transform).anchoredPosition = new Vector2(0f, -40f * i);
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

        /// <summary>
        /// A volume bar inside the buttons that step it: its name, its animated number, the bar and
        /// the preview bars.
        /// </summary>
        private static PropertyValueBarView Bar(Component parent, string name)
        {
            var buttons = Child(parent, name + "Buttons", typeof(Button)).AddComponent<AudioButtonHandler>();
            var bar = Child(buttons, name).AddComponent<PropertyValueBarView>();
            bar.PropName = Child(bar, "Name", typeof(Text));
            bar.PropValue = Child(bar, "Value", typeof(Text), typeof(NumberAnimator));
            bar.BarValue = Child(bar, "Bar", typeof(Image));
            bar.PreviewValue = Child(bar, "Preview", typeof(Image));
            bar.PreviewBg = Child(bar, "PreviewBackground", typeof(Image));
            return bar;
        }

        /// <summary>A panel whose buttons are its children, as the game-over panels lay them out.</summary>
        private static T Panel<T>() where T : Component
        {
            var panel = Ui<T>();
            SelectableButton(panel, "Continue");
            return panel;
        }

        private static T Persistent<T>() where T : Component
        {
            var component = Root<T>();
            component.gameObject.AddComponent<DontDestroyOnLoadBehaviour>();
            return component;
        }
    }
}
