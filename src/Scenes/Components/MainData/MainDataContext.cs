using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.MainData.Commands;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.MissionRewards.ViewModels;
using Assets.Scripts.Scenes.Options.ViewModels;
using Assets.Scripts.Scenes.StellarNet.ViewModels;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Components;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Weapons.Patterns;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Integration.Steam;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.System.Input;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Milestones.Reporter;
using Assets.Scripts.System.Storage;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Services;
using strange.extensions.injector.impl;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.MainData
{
    /// <summary>
    /// Base of every scene context. The first one binds the game's main data (controllers,
    /// services, storages, view models) once, in a binder shared by every later context, on an
    /// object that outlives scene loads, with the game's signals and collections, and loads the
    /// game's data. Each context binds its own helpers: the collision handlers, the object
    /// controllers and the injection proxies.
    /// </summary>
    public abstract class MainDataContext : ContextViewBase
    {
        private static GameObject _mainData;
        private static InjectionBinder _mainDataBinder;

        private readonly bool _replaceInjectionContainer;
        private bool _firstContext;

        /// <summary>
        /// With replaceInjectionContainer the context's binder becomes the one that injection
        /// proxies resolve through.
        /// </summary>
        protected MainDataContext(bool replaceInjectionContainer)
        {
            _replaceInjectionContainer = replaceInjectionContainer;
        }

        public override void MapBindings()
        {
            base.MapBindings();

            // A destroyed holder compares equal to null, so a reset of every object starts over.
            _firstContext = _mainData == null;
            if (_firstContext)
            {
                _mainData = new GameObject("MainData");
                DontDestroyOnLoad(_mainData);
                _mainDataBinder = new InjectionBinder();
            }

            InjectionBinder.CrossContextBinder = _mainDataBinder;
            if (_replaceInjectionContainer)
            {
                InjectionProxyContainer.CurrentContainer = InjectionBinder;
            }

            if (_firstContext)
            {
                Controllers();
                Services();
                Storages();
                Factories();
                ViewModels();
                Signals();
                Collections();
            }

            SceneClasses();
        }

        /// <summary>
        /// The first context loads the game's data once every binding of the scene is there.
        /// </summary>
        protected override void PostBindings()
        {
            base.PostBindings();
            if (!_firstContext)
            {
                return;
            }

            InjectionBinder.GetInstance<GameInitializer>().Init();
        }

        private void Controllers()
        {
            InjectionBinder.Bind<MetricsController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<SpacecraftController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<LevelController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<CartdridgeController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<MissionController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<AchievementController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<AudioController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StatisticsController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<OptionsController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PerkController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<ConsumableController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<WeaponController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PlayerController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<MetadataController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<LanguageController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<TimeController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<EnemyPointsController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<InputRemapController>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PerkContainer>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PerkEventDispatcher>().ToSingleton().CrossContext();
            InjectionBinder.Bind<GameInitializer>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// The audio service with its four sources (background, sfx, laser, misc and explosions),
        /// given before it is enabled, since enabling it starts the menu music.
        /// </summary>
        private AudioServiceView CreateAudioService()
        {
            _mainData.SetActive(false);
            var audio = _mainData.AddComponent<AudioServiceView>();
            audio._bgAudio = _mainData.AddComponent<AudioSource>();
            audio._sfxAudio = _mainData.AddComponent<AudioSource>();
            audio._laserAudio = _mainData.AddComponent<AudioSource>();
            audio._miscAndExplosionsAudio = _mainData.AddComponent<AudioSource>();
            _mainData.SetActive(true);
            return audio;
        }

        private void Services()
        {
            // The audio service lives on the main data object, so that it plays across scenes.
            InjectionBinder.Bind<IAudioService>().ToValue(CreateAudioService()).CrossContext();
            // The controller broker sets the keyboard up and connects pads, for every scene.
            _mainData.AddComponent<GameControllerInterfaceBroker>();
            InjectionBinder.Bind<IInputManager>().To<PcInputManager>().ToSingleton().CrossContext();
            InjectionBinder.Bind<IMessageBoxService>().To<MessageBoxService>().ToSingleton().CrossContext();
            InjectionBinder.Bind<IAnalyticsService>().To<LoggingAnalyticsService>().ToSingleton().CrossContext();
            InjectionBinder.Bind<MessageBoxMilestoneReporter>().ToSingleton().CrossContext();
            InjectionBinder.Bind<IMilestoneReporter>().To<SteamMilestoneReporter>().ToSingleton().CrossContext();
        }

        private void Storages()
        {
            InjectionBinder.Bind<GlobalMetricsDatabaseStorage>().ToSingleton().CrossContext();
            InjectionBinder.Bind<RunMetricsDatabaseStorage>().ToSingleton().CrossContext();
            InjectionBinder.Bind<IDataStorage<Spacecraft[]>>().Bind<SpacecraftStorage>().To<SpacecraftStorage>().ToSingleton().CrossContext();
            InjectionBinder.Bind<IDataStorage<Weapon[]>>().Bind<WeaponStorage>().To<WeaponStorage>().ToSingleton().CrossContext();
            InjectionBinder.Bind<WeaponWeightData>().ToSingleton().CrossContext();
        }

        private void Factories()
        {
            InjectionBinder.Bind<WaveGenerator>().ToSingleton().CrossContext();
            // Cleared by the level state controller at each level start.
            InjectionBinder.Bind<SpacecraftMapper>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PathFactory>().ToSingleton().CrossContext();
            InjectionBinder.Bind<ProjectilePatternFactory>().ToSingleton().CrossContext();
            InjectionBinder.Bind<WeaponsModuleFactory>().ToSingleton().CrossContext();
            InjectionBinder.Bind<SpacecraftModuleFactory>().ToSingleton().CrossContext();
            InjectionBinder.Bind<NavigationModuleFactory>().ToSingleton().CrossContext();
        }

        private void ViewModels()
        {
            InjectionBinder.Bind<MainMenuViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<SelectionViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<MerchantViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<LevelManagerViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<LevelEndViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<ConsumableViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<RewardViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<OptionsViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetProgressViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetOverviewViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetSpacecraftsViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetMissionViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetFeatureViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetBossViewModel>().ToSingleton().CrossContext();
            InjectionBinder.Bind<StellarNetAchievementViewModel>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// One of each game signal, shared by all who inject it; what a signal does in a level it
        /// reaches through injection proxies.
        /// </summary>
        private void Signals()
        {
            InjectionBinder.Bind<PlayerCreatedSignal>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PlayerDiedSignal>().ToSingleton().CrossContext();
            InjectionBinder.Bind<DestroySpacecraftSignal>().ToSingleton().CrossContext();
            InjectionBinder.Bind<SpacecraftTookDamageSignal>().ToSingleton().CrossContext();
            InjectionBinder.Bind<PlayerTookDamageSignal>().ToSingleton().CrossContext();
            InjectionBinder.Bind<EnemyTookDamageSignal>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// What a scene holds for its own objects only, and the proxies through which long-lived
        /// objects reach the current level's controllers.
        /// </summary>
        private void SceneClasses()
        {
            InjectionBinder.Bind<CollisionHandlerDispatcher>().ToSingleton();
            InjectCollectionOfType<ICollisionHandler, CollisionHandlerFactoryCollection>(CollisionHandlerFactoryCollection.InjectionName);
            InjectionBinder.Bind<GameObjectController>().ToSingleton();
            InjectionBinder.Bind<UiCreatorController>().ToSingleton();
            InjectionBinder.Bind<InjectionProxy<WaveController>>();
            InjectionBinder.Bind<InjectionProxy<SpawnController>>();
            InjectionBinder.Bind<InjectionProxy<LevelStateController>>();
            InjectionBinder.Bind<InjectionProxy<LevelConfiguration>>();
        }

        /// <summary>
        /// The game's collections, filled with one instance of every class that implements their
        /// item type; what those instances do in a level they reach through injection proxies.
        /// </summary>
        private void Collections()
        {
            InjectCollectionOfType<IFormationFactory, FormationCollection>(FormationCollection.InjectionName, true);
            InjectCollectionOfType<IConsumable, ConsumableCollection>(ConsumableCollection.ConsumablesInjectionResolverName, true);
            InjectCollectionOfType<ILevelComponent, LevelComponentCollection>(LevelComponentCollection.LevelComponentInjectionResolverName, true);
            InjectCollectionOfType<IPerk, PerkCollection>(PerkCollection.InjectionName, true);
            InjectCollectionOfType<IMission, MissionCollection>(MissionCollection.InjectionName, true);
            InjectCollectionOfType<IAchievement, AchievementCollection>(AchievementCollection.InjectionName, true);
        }
    }
}
