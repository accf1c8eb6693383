/*
 * Base for collision handlers between one trigger View type and one collider View type. It
 * implements the View-typed ICollisionHandler methods by casting both arguments with `as` and
 * calling typed virtual overloads, which do nothing unless a subclass overrides them. Colliders
 * lazily holds just the Collider type, and subclasses supply Trigger and Collider.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.System.Collisions
{
    public abstract class SingleColliderCollisionHandler<TTrigger, QCollider>
        : ICollisionHandler
        where TTrigger : View
        where QCollider : View
    {
        /// <summary>
        /// Subclasses may fill this themselves; Colliders then returns their list instead of
        /// building the default.
        /// </summary>
        protected List<Type> CollidersList;

        public virtual ICollection<Type> Colliders
        {
            // Built on the first read and reused after that.
            get { return CollidersList ?? (CollidersList = new List<Type>() { Collider }); }
        }

        public abstract Type Trigger { get; }

        public void HandleOnTriggerEnter(View trigger, View collided)
        {
            // A View of another type becomes null under `as` instead of throwing, so overrides can
            // receive null arguments.
            HandleOnTriggerEnter(trigger as TTrigger, collided as QCollider);
        }

        public void HandleOnTriggerExit(View trigger, View collided)
        {
            HandleOnTriggerExit(trigger as TTrigger, collided as QCollider);
        }

        public void HandleOnTriggerStay(View trigger, View collided)
        {
            HandleOnTriggerStay(trigger as TTrigger, collided as QCollider);
        }

        public void HandleOnCollisionEnter(View thisView, View otherView)
        {
            this.HandleOnCollisionEnter(thisView as TTrigger, otherView as QCollider);
        }

        protected abstract Type Collider { get; }

        /// <summary>
        /// Empty defaults let a subclass override only the events it needs.
        /// </summary>
        protected virtual void HandleOnTriggerEnter(TTrigger mine, QCollider collider)
        {
        }

        protected virtual void HandleOnTriggerExit(TTrigger trigger, QCollider collider)
        {
        }

        protected virtual void HandleOnTriggerStay(TTrigger trigger, QCollider collider)
        {

        }

        protected virtual void HandleOnCollisionEnter(TTrigger trigger, QCollider collider)
        {

        }
    }
}
