/*
 * Injectable list of ICollisionHandler that fills itself from the resolver parameters bound under
 * the name "CollisionInjection" once injection completes.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Collisions
{
    public class CollisionHandlerFactoryCollection : InjectionResolverCollection<ICollisionHandler>
    {
        [Inject("CollisionInjection")]
        public InjectionResolverParams Params { get; set; }

        /// <summary>
        /// The Inject attribute above repeats this literal instead of using the constant, so the
        /// two must be kept identical.
        /// </summary>
        public const string InjectionName = "CollisionInjection";

        [PostConstruct]
        public void ApplyParams()
        {
            this.FillList(Params);
        }
    }
}
