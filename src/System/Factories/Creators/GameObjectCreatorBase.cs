/*
 * Base for object creators: subclasses pick a prefab path and bundle, and Create either reuses a
 * deactivated object from the pool or instantiates one from a cache of loaded prefabs. Pool stores
 * an object under its name when PoolObjects is set and destroys it otherwise. ClearPool empties
 * both the pool and the prefab cache, so the next Create loads the prefab from its bundle again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Storage;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public abstract class GameObjectCreatorBase<T> : IGameObjectCreator
    {
        #region Pool

        private readonly ListDictionary<string, GameObject> _pool =
            new ListDictionary<string, GameObject>();

        #endregion

        #region Creator methods

        /// <summary>
        /// This field is static in a generic class, so each closed GameObjectCreatorBase&lt;T&gt;
        /// has its own prefab cache, shared by every instance of that creator type.
        /// </summary>
        private static readonly
            Dictionary<string, UnityEngine.Object>
            Resources =
                new
                    Dictionary
                    <string,
                    UnityEngine.Object>();

        /// <summary>
        /// Subclasses set this in their constructors; while it is false, Pool destroys objects
        /// instead of keeping them.
        /// </summary>
        protected bool PoolObjects = false;

        protected GameObjectCreatorBase()
        {
        }

        public Type ViewType => typeof(T);

        public void Pool(GameObject obj)
        {
            if (PoolObjects)
            {
                // This subclass hook runs while the object is still active, before it is
                // deactivated and stored.
                ObjectBeingPooled(obj);

                obj.SetActive(false);
                _pool.Add(obj.name, obj);
            }
            else
            {
                UnityEngine.Object.Destroy(obj);
            }
        }

        protected virtual void ObjectBeingPooled(GameObject obj)
        {
            
        }

        public void ClearPool()
        {
            _pool.Clear();
            Resources.Clear();
        }

        protected GameObject Create(string name,
                                    GameObjectCreatorParams param,
                                    string bundle)
        {
            try
            {
                // Reuse needs three things: a non-null name, an object stored under that name, and
                // a request that is not a pre-instantiation. Pre-instantiation always builds a new
                // object.
                if (param.Name != null && _pool.HasValue(param.Name) &&
                    !param.PreInstantiate)
                {
                    var go = _pool.Dequeue(param.Name);

                    // Unity treats a destroyed object as false, so a pooled object that was
                    // destroyed elsewhere is skipped and a new one is instantiated. Only active
                    // state, position and rotation are reset on a reused object.
                    if (go)
                    {
                        go.SetActive(true);
                        go.transform.position = param.Position;
                        go.transform.rotation = param.Rotation;

                        return go;
                    }
                }

                var o =
                    UnityEngine.Object.Instantiate
                        (GetResource(name, bundle), param.Position,
                         param.Rotation) as GameObject;

                o.name = param.Name;

                // Pre-instantiated objects go straight to Pool, which stores them inactive when
                // pooling is on and destroys them when it is off.
                if (param.PreInstantiate)
                {
                    Pool(o);
                }

                return o;
            }
            catch (Exception e)
            {
                // The spawn is rethrown with the prefab path in the message, and the original
                // exception is kept as the inner exception.
                throw new Exception("Spawning " + name, e);
            }
        }

        private static UnityEngine.Object
            GetResource(string name, string bundle = null)
        {
            // Cache entries are keyed by name alone, so the bundle given in the first request for
            // a name is the only one ever loaded for it.
            if (!Resources.ContainsKey(name))
            {
                Resources.Add
                    (name,
                     AssetBundleManager.Instance.LoadPrefab(bundle,
                                                            name));
            }

            return Resources[name];
        }

        #endregion

        public abstract GameObject Create(GameObjectCreatorParams param);
        
    }
}
