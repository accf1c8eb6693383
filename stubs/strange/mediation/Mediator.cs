// Stands in for the StrangeIoC framework: strange.extensions.mediation.impl.Mediator.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>Created beside a bound view and injected (the view under its type); OnRegister then runs, OnRemove when the view goes.</summary>
    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
