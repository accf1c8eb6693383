using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Factories;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Makes the scene's objects: the creator bound for the view type makes (or reuses) the object,
    /// then the configurator bound for the options type sets it up. The last one built is the one
    /// Instance gives.
    /// </summary>
    public class GameObjectController
    {
        public static GameObjectController Instance { get; private set; }

        public GameObjectController()
        {
            Instance = this;
        }

        [Inject]
        public GameObjectCreatorCollection Creators { get; set; }

        [Inject]
        public GameObjectConfiguratorCollection Configurators { get; set; }

        public GameObject Instantiate<T>(GameObjectCreatorParams param)
        {
            return Instantiate(typeof(T), param);
        }

        public T InstantiateObject<T>(GameObjectCreatorParams param) where T : Component
        {
            var o = Instantiate(typeof(T), param);
            return o == null ? null : o.GetComponent<T>();
        }

        public GameObject Instantiate(Type viewType, GameObjectCreatorParams param)
        {
            var o = GetCreator(viewType).Create(param);

            // Pre-instantiated objects went straight into the pool; they are set up when reused.
            if (o == null || param.PreInstantiate)
            {
                return o;
            }

            var configurator = GetConfigurator(param.Param == null ? null : param.Param.GetType());
            if (configurator != null)
            {
                configurator.Configure(o, param);
            }

            return o;
        }

        /// <summary>
        /// Hands an object back to the creator of its view type, which keeps or destroys it.
        /// </summary>
        public void Pool(Type viewType, GameObject o)
        {
            GetCreator(viewType).Pool(o);
        }

        public void CleanupPool()
        {
            foreach (var creator in Creators)
            {
                creator.ClearPool();
            }
        }

        private IGameObjectCreator GetCreator(Type viewType)
        {
            var creator = Creators.FirstOrDefault(c => c.ViewType == viewType);
            if (creator == null)
            {
                throw new InvalidOperationException("No creator is bound for " + viewType.Name);
            }
            return creator;
        }

        /// <summary>
        /// The configurator of the options type itself, else of its nearest base type.
        /// </summary>
        private IGameObjectConfigurator GetConfigurator(Type configType)
        {
            for (var t = configType; t != null && t != typeof(object); t = t.BaseType)
            {
                var configurator = Configurators.FirstOrDefault(c => c.ConfigType == t);
                if (configurator != null)
                {
                    return configurator;
                }
            }
            return null;
        }
    }
}
