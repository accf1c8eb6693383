/*
 * Resolves T from a static injection binder each time Proxy is read, so CurrentContainer must be
 * set first and every read sees whichever binder is current at that moment.
 */
using strange.extensions.injector.api;

namespace Assets.Scripts.System.Common
{
    public class InjectionProxyContainer
    {
        public static IInjectionBinder CurrentContainer { get; set; }
    }

    public class InjectionProxy<T>
    {
        public T Proxy { get { return InjectionProxyContainer.CurrentContainer.GetInstance<T>(); } }
    }
}
