// Stands in for the StrangeIoC framework: strange.extensions.context.impl.ContextView.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>The MonoBehaviour that holds a context; views below it in the hierarchy belong to it.</summary>
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            var owned = context as Context;
            if (owned != null)
                owned.OnRemove();
        }
    }
}
