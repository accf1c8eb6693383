using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Storage
{
    /// <summary>
    /// Reads JSON text assets from the Resources folder. A path ending in a slash names a folder;
    /// its documents are kept in one text asset named like the folder (Data/Spacecrafts/ is read
    /// from the asset Data/Spacecrafts). Text assets are read-only in a built game, so Save keeps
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

        /// <summary>
        /// Empty when there is no such asset; a document that is not valid JSON is logged and read
        /// as null, which its callers report.
        /// </summary>
        public IEnumerable<T> LoadAll()
        {
            var asset = UnityEngine.Resources.Load<TextAsset>(Path.TrimEnd('/'));
            if (asset == null)
            {
                return new T[0];
            }
            try
            {
                return new[] { JsonConvert.DeserializeObject<T>(asset.text) };
            }
            catch (JsonException e)
            {
                Debug.LogWarning(Path + " is not valid JSON: " + e.Message);
                return new[] { default(T) };
            }
        }

        public void Save(T data)
        {
            Debug.LogWarning("Text assets under " + Path + " are read-only; nothing saved.");
        }
    }
}
