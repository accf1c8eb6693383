// Stands in for the StrangeIoC framework: strange.framework.api.IInstanceProvider.
using System;

namespace strange.framework.api
{
    /// <summary>Gives an instance for a type.</summary>
    public interface IInstanceProvider
    {
        T GetInstance<T>();

        object GetInstance(Type key);
    }
}
