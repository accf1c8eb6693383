using System.Collections.Generic;

namespace Assets.Scripts.System
{
    /// <summary>
    /// A list filled with one injected instance of each type that its params name.
    /// </summary>
    public class InjectionResolverCollection<T> : List<T>
    {
        protected void FillList(InjectionResolverParams resolverParams)
        {
            foreach (var type in resolverParams.Types)
            {
                Add((T)resolverParams.InjectionBinder.GetInstance(type));
            }
        }
    }
}
