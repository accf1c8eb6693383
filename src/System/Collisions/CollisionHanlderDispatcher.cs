/*
 * Sends collision events to handlers chosen by the exact runtime types of the two Views involved.
 * After injection, EnsureStratagies registers each injected handler under every pair of a subtype
 * of its Trigger and a type in its Colliders. Handle builds the same pair from the Views it
 * receives, looks it up and calls the method that matches the CollisionType on each handler in the
 * list. Removals requested while handlers are running are queued and applied after the loop, so
 * the list being enumerated is not changed mid-loop. CollisionSelector gives the dictionary keys
 * value equality on the two types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.System.Collisions
{
    public sealed class CollisionHandlerDispatcher
    {
        [Inject]
        public List<ICollisionHandler> CollisionHandlerFactoryCollection { get; set; }

        /// <summary>
        /// Null until EnsureStratagies runs, so Handle works only after injection has finished.
        /// </summary>
        private Dictionary<CollisionSelector, List<ICollisionHandler>> _strategies;

        private bool _isHandling = false;
        private readonly List<ICollisionHandler> _toRemoveHandlers = new List<ICollisionHandler>();

        public bool Handle(GameObject trigger, GameObject collider, CollisionType collisionType)
        {
            // Tries every View on the trigger against every View on the collider. Any stops at the
            // first pair that has registered handlers, so later pairs are not dispatched.
            var  views = trigger.GetComponents<View>();
            var destinationViews = collider.GetComponents<View>();

            return views.Any(triggerView => destinationViews.Any(colliderView => this.Handle(triggerView, colliderView, collisionType)));
        }

        public bool Handle(View triggerView, GameObject collider, CollisionType collisionType)
        {
            // Climbs the parent chain to the nearest object with a View. If the root is reached
            // without one, it logs an error and returns false.
            while (collider.GetComponent<View>() == null)
            {
                if (collider.transform.parent == null)
                {
                    Debug.LogError("The handled collision didn't find a parent with a View component.");
                    return false;
                }
                collider = collider.transform.parent.gameObject;
            }

            return collider.GetComponents<View>().Any(colliderView => this.Handle(triggerView, colliderView, collisionType));
        }

        public bool Handle(View triggerView, View collider, CollisionType collisionType)
        {
            // Exact runtime types are matched, so a collider View is handled only when its own
            // type is listed in a handler's Colliders.
            var selector = this.CreateSelectorFor(triggerView.GetType(), collider.GetType());

            List<ICollisionHandler> collisionHandler;
            // Returns true whenever the pair has a list, even an empty one left behind by
            // removals.
            if (_strategies.TryGetValue(selector, out collisionHandler))
            {
                _isHandling = true;
                foreach (var handler in collisionHandler)
                {
                    switch (collisionType)
                    {
                        case CollisionType.TriggerEnter:
                            handler.HandleOnTriggerEnter(triggerView, collider);
                            break;
                        case CollisionType.TriggerExit:
                            handler.HandleOnTriggerExit(triggerView, collider);
                            break;
                        case CollisionType.TriggerStay:
                            handler.HandleOnTriggerStay(triggerView, collider);
                            break;
                        case CollisionType.CollisionEnter:
                            handler.HandleOnCollisionEnter(triggerView, collider);
                            break;
                    }
                }
                _isHandling = false;
                this.EnsurePendingRemovals();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs after _isHandling is cleared, so each RemoveCollider call here removes the handler
        /// instead of queueing it again.
        /// </summary>
        private void EnsurePendingRemovals()
        {
            foreach (var handler in _toRemoveHandlers)
            {
                this.RemoveCollider(handler);
            }
            _toRemoveHandlers.Clear();
        }

        [PostConstruct]
        public void EnsureStratagies()
        {
            _strategies = new Dictionary<CollisionSelector, List<ICollisionHandler>>();

            foreach (var factory in CollisionHandlerFactoryCollection)
            {
                this.AddCollider(factory);
            }
        }

        /// <summary>
        /// Registering the same handler twice puts it in the lists twice, and it is then called
        /// twice per event.
        /// </summary>
        public void AddCollider(ICollisionHandler handler)
        {
            foreach (var trigger in handler.Trigger.GetAllSubTypes())
            {
                foreach (var collider in handler.Colliders)
                {
                    var collision = this.CreateSelectorFor(trigger, collider);
                    if (!_strategies.ContainsKey(collision))
                    {
                        _strategies[collision] = new List<ICollisionHandler>();
                    }
                    _strategies[collision].Add(handler);
                }
            };
        }

        /// <summary>
        /// While a dispatch is running, the handler is only queued; it still receives the remaining
        /// calls of that dispatch.
        /// </summary>
        public void RemoveCollider(ICollisionHandler handler)
        {
            if (_isHandling)
            {
                _toRemoveHandlers.Add(handler);
                return;
            }

            foreach (var trigger in handler.Trigger.GetAllSubTypes())
            {
                foreach (var collider in handler.Colliders)
                {
                    var selector = this.CreateSelectorFor(trigger, collider);
                    if (_strategies.ContainsKey(selector))
                    {
                        // List.Remove takes out one occurrence; the key stays even when its list
                        // becomes empty.
                        _strategies[selector].Remove(handler);
                    }

                }
            }
        }

        private CollisionSelector CreateSelectorFor(Type trigger, Type collider)
        {
            return new CollisionSelector()
            {
                Trigger = trigger,
                Collider = collider
            };
        }
    }

    /// <summary>
    /// Dictionary key made of a trigger type and a collider type, compared by value.
    /// </summary>
    class CollisionSelector
    {
        public Type Trigger { get; set; }
        public Type Collider { get; set; }

        protected bool Equals(CollisionSelector other)
        {
            return Equals(Trigger, other.Trigger) && Equals(Collider, other.Collider);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An instance of a subclass never equals a CollisionSelector, even with the same
            // types.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((CollisionSelector) obj);
        }

        public override int GetHashCode()
        {
            // Multiplying the trigger hash makes the result depend on order, so swapping trigger
            // and collider usually gives a different hash; a null type counts as 0.
            return ((Trigger != null ? Trigger.GetHashCode() : 0)*397) ^ (Collider != null ? Collider.GetHashCode() : 0);
        }
    }
}
