/*
 * Caches this object's T component in Start. Subclass overrides must call base.Start before using
 * Component.
 */
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.System.Behaviours
{
    public class ComponentMonoBehaviour<T> : ViewBase
    {
        protected T Component;
        protected override void Start()
        {
            Component = GetComponent<T>();
        }
    }
}
