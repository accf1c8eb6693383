using System;
using System.Collections.Generic;
using Assets.Scripts.System;
using Assets.Scripts.System.Helpers;
using strange.extensions.command.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// The scene's context as a component. On Awake it creates its context, which maps the bindings
    /// (MapBindings), then hands the views that awoke meanwhile their mediators (PostBindings). Launch
    /// waits for Start: by then every view of the scene has awoken and has its mediator, since every
    /// Awake of a scene runs before any Start.
    /// </summary>
    public class ContextViewBase : ContextView
    {
        private static readonly List<ContextViewBase> Live = new List<ContextViewBase>();

        private SceneContext _context;

        /// <summary>
        /// Set on the scene object for test runs.
        /// </summary>
        public bool IsTest;

        public ICrossContextInjectionBinder InjectionBinder
        {
            get { return _context.injectionBinder; }
        }

        public ICommandBinder CommandBinder
        {
            get { return _context.commandBinder; }
        }

        public IMediationBinder MediationBinder
        {
            get { return _context.mediationBinder; }
        }

        /// <summary>
        /// The context started last among those alive holds the foreground: its scene is on top.
        /// </summary>
        public bool IsForeground
        {
            get
            {
                Live.RemoveAll(c => c == null);
                return Live.Count > 0 && Live[Live.Count - 1] == this;
            }
        }

        protected virtual void Awake()
        {
            _context = new SceneContext(this);
            Live.Add(this);
            _context.Start();
        }

        protected virtual void Start()
        {
            Launch();
        }

        public virtual void MapBindings()
        {
        }

        /// <summary>
        /// Runs once MapBindings is done: the base gives the views that awoke meanwhile their mediators.
        /// </summary>
        protected virtual void PostBindings()
        {
            _context.MediateViews();
        }

        public virtual void Launch()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Live.Remove(this);
        }

        /// <summary>
        /// Binds every given type, and the collection that gets one instance of each of them through
        /// the resolver params bound under the given name. The collection is one singleton, injected
        /// as itself and as a list of the items. With crossContext the bindings are shared by every
        /// context.
        /// </summary>
        public void InjectCollection<TItem, TCollection>(IEnumerable<Type> types, string name, bool crossContext = false)
            where TCollection : InjectionResolverCollection<TItem>
        {
            var typeList = new List<Type>(types);
            foreach (var type in typeList)
            {
                if (InjectionBinder.GetBinding(type, null) == null)
                {
                    Share(InjectionBinder.Bind(type), crossContext);
                }
            }

            Share(InjectionBinder.Bind<InjectionResolverParams>()
                .ToValue(new InjectionResolverParams(typeList, InjectionBinder))
                .ToName(name), crossContext);
            Share(InjectionBinder.Bind<TCollection>().Bind<List<TItem>>().To<TCollection>().ToSingleton(), crossContext);
        }

        /// <summary>
        /// InjectCollection over every class that implements TItem.
        /// </summary>
        public void InjectCollectionOfType<TItem, TCollection>(string name, bool crossContext = false)
            where TCollection : InjectionResolverCollection<TItem>
        {
            InjectCollection<TItem, TCollection>(ReflectionHelpers.GetTypesThatImplements<TItem>(), name, crossContext);
        }

        private static void Share(IInjectionBinding binding, bool crossContext)
        {
            if (crossContext)
            {
                binding.CrossContext();
            }
        }

        private class SceneContext : Context
        {
            private readonly ContextViewBase _owner;

            public SceneContext(ContextViewBase owner) : base(owner)
            {
                _owner = owner;
            }

            protected override void mapBindings()
            {
                _owner.MapBindings();
            }

            protected override void postBindings()
            {
                _owner.PostBindings();
            }

            public void MediateViews()
            {
                base.postBindings();
            }
        }
    }
}
