using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.System.Collisions
{
    /// <summary>
    /// Handles the collisions between a trigger view type and the collider view types it names.
    /// </summary>
    public interface ICollisionHandler
    {
        Type Trigger { get; }

        ICollection<Type> Colliders { get; }

        void HandleOnTriggerEnter(View trigger, View collided);

        void HandleOnTriggerExit(View trigger, View collided);

        void HandleOnTriggerStay(View trigger, View collided);

        void HandleOnCollisionEnter(View thisView, View otherView);
    }
}
