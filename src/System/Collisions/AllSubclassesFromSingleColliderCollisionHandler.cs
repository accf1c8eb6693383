/*
 * Collision handler base that lists every subtype of QCollider as a collider, found once by
 * reflection and cached in CollidersList. Trigger and Collider report the two generic type
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Unity.Helpers;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.System.Collisions
{
    public abstract class AllSubclassesFromSingleColliderCollisionHandler<TTrigger, QCollider> : SingleColliderCollisionHandler<TTrigger, QCollider>
        where TTrigger : View
        where QCollider : View
    {
        public override ICollection<Type> Colliders
        {
            get
            {
                // The reflection scan runs only on the first read; later reads return the cached
                // list.
                if (CollidersList != null)
                {
                    return CollidersList;
                }

                CollidersList = ReflectionHelpers.GetAllSubTypes<QCollider>().ToList();

                return CollidersList;
            }
        }

        public override Type Trigger
        {
            get { return typeof(TTrigger); }
        }

        protected override Type Collider
        {
            get { return typeof(QCollider); }
        }
    }
}
