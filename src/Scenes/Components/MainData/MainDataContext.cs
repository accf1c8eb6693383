using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Common;
using strange.extensions.injector.impl;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.MainData
{
    /// <summary>
    /// Base of every scene context. The first one binds the game's main data (controllers,
    /// services, storages, view models) once, in a binder shared by every later context, on an
    /// object that outlives scene loads, and loads the game's data. Each context then binds its own
    /// signals and the injected collections.
    /// </summary>
    public abstract class MainDataContext : ContextViewBase
    {
        private static GameObject _mainData;
        private static InjectionBinder _mainDataBinder;

        private readonly bool _replaceInjectionContainer;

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
            var firstContext = _mainData == null;
            if (firstContext)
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

            if (firstContext)
            {
                MainData();
            }

            SceneData();
        }

        /// <summary>
        /// The bindings that live as long as the game.
        /// </summary>
        private void MainData()
        {
        }

        /// <summary>
        /// The bindings each scene gets anew.
        /// </summary>
        private void SceneData()
        {
        }
    }
}
