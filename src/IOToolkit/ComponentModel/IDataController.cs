namespace Assets.Scripts.IOToolkit.ComponentModel
{
    /// <summary>
    /// A controller whose data is read from and written to a storage.
    /// </summary>
    public interface IDataController
    {
        void Load();
        void Save();
    }
}
