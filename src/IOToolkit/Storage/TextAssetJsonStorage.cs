using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Storage
{
    /// <summary>
    /// Reads JSON text assets from the Resources folder Path: LoadAll gives one document per text
    /// asset in it, Load the first. Text assets are read-only in a built game, so Save keeps
    /// nothing.
    /// </summary>
    public class TextAssetJsonStorage<T> : IDataStorage<T>
    {
        public TextAssetJsonStorage(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public T Load()
        {
            return LoadAll().FirstOrDefault();
        }

        public IEnumerable<T> LoadAll()
        {
            return UnityEngine.Resources.LoadAll<TextAsset>(Path)
                .Select(asset => JsonConvert.DeserializeObject<T>(asset.text))
                .ToList();
        }

        public void Save(T data)
        {
            Debug.LogWarning("Text assets under " + Path + " are read-only; nothing saved.");
        }
    }
}
