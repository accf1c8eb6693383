/*
 * Turns Unity's 2D physics messages into dispatches on one static signal that every such view
 * shares. Each message handler checks its virtual CanDispatch gate, except trigger exit, which has
 * none, and then calls Dispatch. Dispatch sends nothing while the signal is unset or after
 * OnDestroy. Subclasses widen or narrow reporting by overriding the gates or the message methods.
 */
using Assets.Scripts.System.Collisions;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// A view that reports its 2D trigger and collision messages on the static CollisionSignal
    /// (itself, the other object, the kind). Trigger enter and trigger exit are reported unless
    /// the subclass refuses; trigger stay and collision enter only where the subclass allows it.
    /// </summary>
    public abstract class CollisionAwareView : ViewBase
    {
        /// <summary>
        /// Static, so whoever sets it receives collisions from all these views; null switches
        /// reporting off.
        /// </summary>
        public static Signal<View, GameObject, CollisionType> CollisionSignal { get; set; }

        private bool _isDestroyed;

        public virtual bool CanDispatchOnTriggerEnterCollision(GameObject go)
        {
            return true;
        }

        public virtual bool CanDispatchOnTriggerStayCollision(GameObject go)
        {
            return false;
        }

        public virtual bool CanDispatchOnCollisionEnterCollision(GameObject go)
        {
            return false;
        }

        public bool IsDestroyed()
        {
            // this == null uses Unity's overloaded equality, which is true once the underlying
            // engine object has been destroyed.
            return _isDestroyed || this == null;
        }

        public void SetCollider(bool isEnabled)
        {
            // Touches only the colliders on this GameObject, not those on its children.
            foreach (var collider in GetComponents<Collider2D>())
            {
                collider.enabled = isEnabled;
            }
        }

        protected virtual void OnTriggerEnter2D(Collider2D otherCollider2D)
        {
            if (CanDispatchOnTriggerEnterCollision(otherCollider2D.gameObject))
            {
                Dispatch(otherCollider2D.gameObject, CollisionType.TriggerEnter);
            }
        }

        protected virtual void OnTriggerStay2D(Collider2D otherCollider2D)
        {
            if (CanDispatchOnTriggerStayCollision(otherCollider2D.gameObject))
            {
                Dispatch(otherCollider2D.gameObject, CollisionType.TriggerStay);
            }
        }

        protected virtual void OnTriggerExit2D(Collider2D otherCollider2D)
        {
            // Reported with no gate, so an exit can arrive for an object whose enter was refused.
            Dispatch(otherCollider2D.gameObject, CollisionType.TriggerExit);
        }

        protected virtual void OnCollisionEnter2D(Collision2D collision)
        {
            if (CanDispatchOnCollisionEnterCollision(collision.gameObject))
            {
                Dispatch(collision.gameObject, CollisionType.CollisionEnter);
            }
        }

        protected override void OnDestroy()
        {
            // Set before the base call, so no collision message during teardown is dispatched.
            _isDestroyed = true;
            base.OnDestroy();
        }

        private void Dispatch(GameObject other, CollisionType type)
        {
            if (CollisionSignal != null && !_isDestroyed)
            {
                CollisionSignal.Dispatch(this, other, type);
            }
        }
    }
}
