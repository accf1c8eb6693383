// The host's scene table: for each scene the game loads, the root objects that scene holds — its
// context (the scene's own context class, else UiContextBase) and the scene-placed views and
// behaviours whose jobs the code has, with the serialized values those jobs read set as the scene
// sets them. Engine scenes are not written: every other serialized reference gets a blank
// placeholder from the engine stand-in.
using System;
using Assets.Scripts.Scenes;
using Assets.Scripts.Scenes.Components.GameOver;
using Assets.Scripts.Scenes.Components.GameOver.Views;
using Assets.Scripts.Scenes.Components.LevelEnd;
using Assets.Scripts.Scenes.Components.LevelEnd.Views;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Endless;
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
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.Scenes.StellarNet.Views;
using Assets.Scripts.Scenes.Tutorial.Views;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.Unity.Services;
using Assets.Scripts.Unity.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;

namespace Host
{
    public static class SceneTable
    {
        public static void Register()
        {
            Scene("MainData", MainData);
            Scene("MainMenu", () => { Root<MainMenuContext>(); Root<MainMenuView>(); });
            Scene("Nightmare", () => { Root<NightmareContext>(); Root<GraphBackgroundController>(); });
            Scene("SpacecraftSelectionMenu", () => { Root<UiContextBase>(); Root<SelectionBackgroundManager>(); });
            Scene("Levels", () =>
            {
                Root<LevelsContext>();
                Root<SceneriesView>();
                Root<HUDView>().gameObject.AddComponent<Canvas>();
                Root<LevelManagerView>();
            });
            Scene("LevelEnd", () => { Root<LevelEndContext>(); Root<PerkListView>(); });
            Scene("MissionRewards", () => { Root<UiContextBase>(); Root<MissionRewardControllerView>(); });
            Scene("GameOver", () => { Root<GameOverContext>(); Root<MainPanelView>(); Root<KillingLogPanelView>(); });
            Scene("RunCompleted", () => { Root<GameOverContext>(); Root<RunEndedPanelView>(); Root<KillingLogPanelView>(); });
            Scene("EndlessMode", () => { Root<UiContextBase>(); Root<EndlessModeView>(); });
            Scene("EndlessGameOver", () => { Root<GameOverContext>(); Root<EndlessMainPanelView>(); });
            Scene("Consumables", () => { Root<UiContextBase>(); Root<ConsumableView>(); });
            Scene("PauseMenu", () => { Root<UiContextBase>(); Root<ButtonStateManager>(); });
            Scene("Options", () =>
            {
                Root<UiContextBase>();
                Root<OptionsAudioView>();
                Root<GameDataView>();
                Root<InputRemapperView>();
            });
            Scene("StellarNet", () => { Root<UiContextBase>(); Root<StellarNetItemList>(); });
            Scene("Tutorial", () => { Root<UiContextBase>(); Root<TutorialControlView>(); });
            Scene("About", () => { Root<UiContextBase>(); });
            Scene("LangSelPop", () => { Root<UiContextBase>(); Root<LanguageListView>(); });
            Scene("LostGalaxy", () => { Root<UiContextBase>(); Root<LostGalaxyScript>(); });
        }

        /// <summary>
        /// The boot scene: the splash fades in, the bundles load, the main menu loads beside it, then
        /// the boot scene unloads. The lifecycle, event system and Steam objects outlive it.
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
            splash.FadeBehaviour = new GameObject("Fade").AddComponent<OpeningFadeInOutBehaviour>();
            splash.SaveIndicator = new GameObject("SaveIndicator").AddComponent<OpeningFadeInOutBehaviour>();
            splash.AllSceneBehaviour = new GameObject("AllScene").AddComponent<OpeningFadeInOutBehaviour>();
            Persistent<GameLifecycleBehavior>();
            Persistent<EventSystem>();
            Persistent<SteamStatManager>();
        }

        private static void Scene(string name, Action build)
        {
            Player.RegisterScene(name, build);
        }

        private static T Root<T>() where T : Component
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }

        private static T Persistent<T>() where T : Component
        {
            var component = Root<T>();
            component.gameObject.AddComponent<DontDestroyOnLoadBehaviour>();
            return component;
        }
    }
}
