/*
 * Loads assets from Unity asset bundles in the streaming assets folder, through one process-wide
 * instance created in the static constructor. Each bundle is opened from disk at most once and
 * cached by name. Every load method first resolves the bundle through that cache, then looks up
 * the asset by a lowercase path under assets/content built from the asset name and an extension.
 * LoadAll opens the five known bundles in advance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.System.Storage
{
    public class AssetBundleManager
    {
        public const string UiAssetBundle = "uiresources";
        public const string SpritesBundle = "sprites";
        public const string MiscBundle = "misc";
        public const string MainAssetsBundle = "mainassets";
        public const string AudioBundle = "audio";

        public static AssetBundleManager Instance { get; private set; }

        /// <summary>
        /// Holds only bundles that opened successfully, so a name that failed is tried again on the
        /// next request.
        /// </summary>
        private Dictionary<string, AssetBundle> _loadedBundles = new Dictionary<string, AssetBundle>();

        static AssetBundleManager()
        {
            Instance = new AssetBundleManager();
        }

        private AssetBundleManager()
        {
        }

        public GameObject LoadPrefab(string bundle, string asset)
        {
            AssetBundle ab = GetBundle(bundle);
            var file = GetFullName(asset, ".prefab");
            return ab.LoadAsset<GameObject>(file);
        }

        public Object LoadPrefabObject(string bundle, string asset)
        {
            AssetBundle ab = GetBundle(bundle);
            var file = GetFullName(asset, ".prefab");
            return ab.LoadAsset<Object>(file);
        }

        public Object LoadObject(string bundle, string asset)
        {
            AssetBundle ab = GetBundle(bundle);
            var file = GetFullName(asset, string.Empty);
            return ab.LoadAsset<Object>(file);
        }

        /// <summary>
        /// Returns the prefab typed as a plain Object, although LoadPrefab yields a GameObject.
        /// </summary>
        public Object LoadUiPrefab(string asset)
        {
            return LoadPrefab(UiAssetBundle, asset);
        }


        /// <summary>
        /// Returns the sprite file together with its sub-assets, such as the slices of a sprite
        /// sheet.
        /// </summary>
        public T[] LoadAllSpriteImages<T>(string image) where T : Object
        {
            return LoadWithSubAssets<T>(SpritesBundle, image, ".png");
        }

        public T LoadSpriteImage<T>(string image) where T : Object
        {
            return Load<T>(SpritesBundle, image, ".png");
        }

        public T[] LoadWithSubAssets<T>(string bundle, string asset, string extension) where T : Object
        {
            AssetBundle ab = GetBundle(bundle);
            return ab.LoadAssetWithSubAssets<T>(GetFullName(asset, extension));
        }

        /// <summary>
        /// Loads every asset whose path starts with the prefix; e.g. path "enemies/" matches
        /// everything under assets/content/enemies/. The result order follows GetAllAssetNames.
        /// </summary>
        public GameObject[] LoadAllPrefabs(string bundle, string path)
        {
            AssetBundle ab = GetBundle(bundle);
            string[] assets = ab.GetAllAssetNames().Where(p => p.StartsWith(GetFullName(path, string.Empty))).ToArray();
            GameObject[] created = new GameObject[assets.Length];
            for (int i = 0; i < assets.Length; i++)
            {
                created[i] = ab.LoadAsset<GameObject>(assets[i]);
            }

            return created;
        }

        public T[] LoadAllAtPath<T>(string bundle, string path) where T : Object
        {
            AssetBundle ab = GetBundle(bundle);
            string[] assets = ab.GetAllAssetNames().Where(p => p.StartsWith(GetFullName(path, string.Empty))).ToArray();
            T[] created = new T[assets.Length];
            for (int i = 0; i < assets.Length; i++)
            {
                created[i] = ab.LoadAsset<T>(assets[i]);
            }

            return created;
        }

        public T Load<T>(string bundle, string asset, string extension) where T : Object
        {
            AssetBundle ab = GetBundle(bundle);
            return ab.LoadAsset<T>(GetFullName(asset, extension));
        }

        /// <summary>
        /// Example: ("Ships/Fighter", ".prefab") gives "assets/content/ships/fighter.prefab"; only
        /// the asset name is lowercased, not the extension.
        /// </summary>
        private string GetFullName(string file, string extension)
        {
            return string.Format("assets/content/{0}{1}", file.ToLower(), extension);
        }

        /// <summary>
        /// If opening fails, it logs and returns null without caching, so the caller receives null
        /// and the next call tries the file again.
        /// </summary>
        private AssetBundle GetBundle(string bundle)
        {
            if (_loadedBundles.ContainsKey(bundle))
                return _loadedBundles[bundle];

            string bundlePath = Path.Combine(Application.streamingAssetsPath, bundle);
            AssetBundle ab = AssetBundle.LoadFromFile(bundlePath);
            if (ab == null)
            {
                Debug.Log("Failed to load AssetBundle! - " + bundle + " ::: " + ab);
                return null;
            }
            _loadedBundles.Add(bundle, ab);
            return ab;
        }

        public void LoadAll()
        {
            GetBundle(MiscBundle);
            GetBundle(SpritesBundle);
            GetBundle(UiAssetBundle);
            GetBundle(MainAssetsBundle);
            // This second call reuses the cached bundle and loads all of its assets up front.
            GetBundle(MainAssetsBundle).LoadAllAssets();
            GetBundle(AudioBundle);
        }
    }
}
