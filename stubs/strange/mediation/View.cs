// Stands in for the StrangeIoC framework: strange.extensions.mediation.impl.View.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// A MonoBehaviour that registers with its context when it awakes: the context injects it and
    /// creates the mediators bound to its type. The context is the nearest ContextView above it, else
    /// the context started last; a view that finds none by its Start waits for the next context.
    /// </summary>
    public class View : MonoBehaviour
    {
        private bool _autoRegisterWithContext = true;

        /// <summary>Whether the view registers with its context by itself (on by default).</summary>
        public bool autoRegisterWithContext
        {
            get { return _autoRegisterWithContext; }
            set { _autoRegisterWithContext = value; }
        }

        public bool registeredWithContext { get; set; }

        /// <summary>The context the view registered with.</summary>
        public IContext context { get; internal set; }

        protected virtual void Awake()
        {
            if (autoRegisterWithContext && !registeredWithContext)
                Context.Register(this, false);
        }

        protected virtual void Start()
        {
            if (autoRegisterWithContext && !registeredWithContext)
                Context.Register(this, true);
        }

        protected virtual void OnDestroy()
        {
            if (context != null)
                context.RemoveView(this);
        }
    }
}
