// Stands in for the StrangeIoC framework: strange.extensions.context.impl.Context.
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>
    /// A context with its injection, command and mediation binders. Start binds the context itself,
    /// maps the bindings, then postBindings hands the views that arrived meanwhile to the mediation binder, then launches.
    /// A view belongs to the nearest ContextView above it, else to the context created last that still
    /// lives; a view that finds none by its Start waits for the next context.
    /// </summary>
    public class Context : IContext
    {
        private static readonly List<Context> Live = new List<Context>();
        private static readonly List<View> Waiting = new List<View>();

        private readonly List<object> _cached = new List<object>();
        private bool _started;

        public Context(ContextView view)
        {
            contextView = view;
            view.context = this;
            injectionBinder = new CrossContextInjectionBinder();
            commandBinder = new SignalCommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
            Live.Add(this);
        }

        public ContextView contextView { get; private set; }

        public ICrossContextInjectionBinder injectionBinder { get; private set; }

        public ICommandBinder commandBinder { get; private set; }

        public IMediationBinder mediationBinder { get; private set; }

        public virtual IContext Start()
        {
            injectionBinder.Bind<IInjectionBinder>().Bind<ICrossContextInjectionBinder>().ToValue(injectionBinder);
            injectionBinder.Bind<IContext>().ToValue(this);
            mapBindings();
            postBindings();
            Launch();
            return this;
        }

        protected virtual void mapBindings()
        {
        }

        /// <summary>
        /// Runs once every binding is mapped: hands the views that arrived meanwhile to the mediation
        /// binder, as StrangeIoC's MVCSContext does, so an override's work after the base call finds them injected.
        /// </summary>
        protected virtual void postBindings()
        {
            _started = true;
            var views = new List<object>(_cached);
            _cached.Clear();
            foreach (var waiting in Waiting.ToArray())
            {
                if (waiting == null)
                    continue;
                waiting.context = this;
                waiting.registeredWithContext = true;
                views.Add(waiting);
            }
            Waiting.Clear();
            foreach (var view in views)
                mediationBinder.Trigger(MediationEvent.AWAKE, view);
        }

        public virtual void Launch()
        {
        }

        public object GetContextView()
        {
            return contextView;
        }

        public void AddView(object view)
        {
            if (_started)
                mediationBinder.Trigger(MediationEvent.AWAKE, view);
            else
                _cached.Add(view);
        }

        public void RemoveView(object view)
        {
            _cached.Remove(view);
            if (_started)
                mediationBinder.Trigger(MediationEvent.DESTROYED, view);
        }

        /// <summary>The context's view is gone: the context takes no more views.</summary>
        public virtual void OnRemove()
        {
            Live.Remove(this);
        }

        internal static void Register(View view, bool finalTry)
        {
            Context context = null;
            for (var t = view.transform; t != null && context == null; t = t.parent)
            {
                var holder = t.GetComponent<ContextView>();
                if (holder != null)
                    context = holder.context as Context;
            }
            Live.RemoveAll(c => c.contextView == null);
            // A view under no context view joins the newest context of its own scene, else the newest.
            if (context == null && Live.Count > 0)
                context = Live.LastOrDefault(c => c.contextView.gameObject.sceneHandle == view.gameObject.sceneHandle)
                          ?? Live[Live.Count - 1];
            if (context == null)
            {
                if (finalTry && !Waiting.Contains(view))
                    Waiting.Add(view);
                return;
            }
            Waiting.Remove(view);
            view.context = context;
            view.registeredWithContext = true;
            context.AddView(view);
        }
    }
}
