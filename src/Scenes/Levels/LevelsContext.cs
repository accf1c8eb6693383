/*
 * Dependency-injection context for the level scene, built on MainDataContext. MapBindings
 * registers singletons, the creator and configurator collections, mediators and a collision
 * signal. Launch then binds the level configuration and dispatches InitializerSignal, which runs
 * LevelsInitializerCommand; in test mode the dispatch waits 0.1 seconds. Collisions reported by a
 * CollisionAwareView travel through a static signal to a lazily resolved
 * CollisionHandlerDispatcher. Destroying the context resets the main camera's rotation.
 */
using System.Collections;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.MainData;
using Assets.Scripts.Scenes.Levels.Commands;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels
{
    public class LevelsContext : MainDataContext
    {

        /// <summary>
        /// Resolved on the first collision and reused for every collision after that.
        /// </summary>
        private CollisionHandlerDispatcher _collisionHandler;

        public LevelsContext() : base(true)
        {
        }

        public override void Launch()
        {
            base.Launch();
            // Runs after base.Launch and before the signal is dispatched, so the command and
            // anything it resolves can inject LevelConfiguration.
            LevelParams.InitLevelConfiguration(InjectionBinder);
            var signal = InjectionBinder.GetInstance<InitializerSignal>();
            if (IsTest)
            {
                StartCoroutine(WaitAndStart(signal));
            }
            else
            {
                StartInternal(signal);
            }
        }

        IEnumerator WaitAndStart(InitializerSignal initializerSignal)
        {
            yield return new WaitForSeconds(0.1f);
            StartInternal(initializerSignal);
        }

        private void StartInternal(InitializerSignal signal)
        {
            signal.Dispatch();
        }

        public override void MapBindings()
        {
            // The base bindings are mapped before the level-specific ones below.
            base.MapBindings();
            MissingCrossBindings();
            Classes();
            SingletonSignals();
            Commands();
            Mediators();
            OtherInitialConfigurations();
        }

        private void MissingCrossBindings()
        {
            // In StrangeIoC, Once() releases this command binding after its first execution.
            CommandBinder.Bind<InitializerSignal>().To<LevelsInitializerCommand>().Once();
            InjectionBinder.Bind<GameObjectController>().ToSingleton();
            InjectionBinder.Bind<WaveController>().ToSingleton();
            InjectionBinder.Bind<LevelStateController>().ToSingleton();
            InjectionBinder.Bind<SpawnController>().ToSingleton();
        }

        private void OtherInitialConfigurations()
        {
            // Assigning a new static signal drops any listeners left on the previous instance by
            // an earlier context. Removing before adding keeps this context's listener from being
            // added twice.
            CollisionAwareView.CollisionSignal = new strange.extensions.signal.impl.Signal<strange.extensions.mediation.impl.View, GameObject, CollisionType>();
            CollisionAwareView.CollisionSignal.RemoveListener(OnViewCollided);
            CollisionAwareView.CollisionSignal.AddListener(OnViewCollided);
        }

        private void OnViewCollided(strange.extensions.mediation.impl.View triggerView, GameObject collider, CollisionType type)
        {
            var collisionHandler = _collisionHandler ?? (_collisionHandler = InjectionBinder.GetInstance<CollisionHandlerDispatcher>());
            collisionHandler.Handle(triggerView, collider, type);
        }

        private void Classes()
        {
            // Binds this context itself, so injected classes can reach it as ContextViewBase.
            InjectionBinder.Bind<ContextViewBase>().ToValue(this).ToSingleton();
            Loaders();
            Managers();
        }

        private void Loaders()
        {
            InjectionBinder.Bind<StartingClass>().ToSingleton();
        }


        private void Managers()
        {
            this.InjectCollectionOfType<IGameObjectCreator, GameObjectCreatorCollection>("GOCreatorInjection");
            this.InjectCollectionOfType<IGameObjectConfigurator, GameObjectConfiguratorCollection>("GOConfigInjection");
        }

        private void SingletonSignals()
        {
            InjectionBinder.Bind<CollisionSignal>().ToSingleton();
        }

        private void Commands()
        {
        }

        private void Mediators()
        {
            MediationBinder.Bind<HUDView>().To<HUDMediator>();

            // Each SpacecraftAnimationView gets a MultiSpacecraftMediator, which handles the
            // damage and destruction signals.
            MediationBinder.Bind<SpacecraftAnimationView>().To<Mediators.MultiSpacecraftMediator>();
            Modules();
        }

        private void Modules()
        {
            MediationBinder.Bind<PlayerWeaponsModuleView>().To<PlayerWeaponsModuleMediator>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Camera.main may be null or destroyed during teardown, so the rotation is reset to
            // identity only when a camera exists.
            if (Camera.main)
            {
                Camera.main.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
}
