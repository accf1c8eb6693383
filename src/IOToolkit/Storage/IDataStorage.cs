using System.Collections.Generic;

namespace Assets.Scripts.IOToolkit.Storage
{
    /// <summary>
    /// Reads and writes one kind of data; LoadAll gives every stored document.
    /// </summary>
    public interface IDataStorage<T>
    {
        T Load();
        IEnumerable<T> LoadAll();
        void Save(T data);
    }
}
