// Stand-in for the Unity engine (UnityEngine.AssetBundle): reads placeholder bundles. A bundle is a text
// file under streamingAssetsPath that lists the asset names the scripts load, one a line; a prefab name
// is followed by ':' and the full names of the component types it must hold, comma separated (a type
// named n times gives n of them). A type may follow a child path ('Trail/UnityEngine.TrailRenderer': the
// child named Trail, made if the prefab has none, holds one), and be followed by settings of its members
// ('UnityEngine.BoxCollider2D isTrigger=true', 'UnityEngine.Rigidbody2D drag=1'; a reference to an object
// of the prefab is its path, '.' for the root: 'Zone/Some.View Owner=.'; an asset, a blank one named so:
// 'UnityEngine.SpriteRenderer sprite=hull'). A sprite sheet's name is followed by ':' and its number of frames:
//     assets/content/ships/hero.prefab: Assets.Scripts.Scenes.Levels.Views.SpacecraftView, UnityEngine.Rigidbody2D drag=1
//     assets/content/sprites/hero.png
//     assets/content/sprites/spacecrafts/hero.png: 4
// Loading a listed name gives a blank placeholder of the asked type (art is blank); an unlisted name, null.
// Blank lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, string[]> assets = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        private AssetBundle()
        {
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var colon = line.IndexOf(':');
                var assetName = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                var types = colon < 0 ? null : line.Substring(colon + 1).Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
                bundle.assets[assetName] = types;
            }
            return bundle;
        }

        public string[] GetAllAssetNames()
        {
            return assets.Keys.Select(k => k.ToLowerInvariant()).ToArray();
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public Object LoadAsset(string name, Type type)
        {
            var key = Find(name);
            if (key == null) return null;
            var prefab = (assets[key] != null && Frames(key) == 0) || key.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(Object)) type = prefab ? typeof(GameObject) : ByExtension(key);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (!prefab) return null;
                var go = (GameObject)Cached(key, typeof(GameObject), () => MakePrefab(key));
                return type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
            }
            if (type == null || type.IsAbstract) return null;
            return Cached(key, type, () => Headless.Placeholders.Make(type, Path.GetFileNameWithoutExtension(key), null, null, null));
        }

        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object
        {
            var asset = LoadAsset<T>(name);
            if (asset == null) return new T[0];
            var key = Find(name);
            return new[] { asset }.Concat(Enumerable.Range(1, Math.Max(0, Frames(key) - 1))
                .Select(i => (T)Cached(key + "#" + i, typeof(T), () => Headless.Placeholders.Make(typeof(T), Path.GetFileNameWithoutExtension(key) + "_" + i, null, null, null)))).ToArray();
        }

        // The number of frames listed for a sprite sheet, else 0.
        private int Frames(string key)
        {
            int frames;
            return assets[key] != null && assets[key].Length == 1 && int.TryParse(assets[key][0], out frames) ? frames : 0;
        }

        public Object[] LoadAllAssets()
        {
            return assets.Keys.ToList().Select(k => LoadAsset(k, typeof(Object))).Where(o => o != null).ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (var o in loaded.Values) Headless.Runtime.DestroyNow(o);
            }
            loaded.Clear();
            destroyed = true;
        }

        private string Find(string name)
        {
            if (assets.ContainsKey(name)) return assets.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            return assets.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase));
        }

        private Object Cached(string key, Type type, Func<Object> make)
        {
            var id = key + "|" + type.FullName;
            Object asset;
            if (loaded.TryGetValue(id, out asset) && asset) return asset;
            asset = make();
            if (asset != null) loaded[id] = asset;
            return asset;
        }

        // A prefab asset: a GameObject holding the listed components; it takes no part in frames until instantiated.
        private GameObject MakePrefab(string key)
        {
            var entries = new List<KeyValuePair<string, Type>>();
            var settings = new List<string[]>();
            foreach (var entry in assets[key] ?? new string[0])
            {
                var words = entry.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var slash = words[0].LastIndexOf('/');
                var type = FindType(words[0].Substring(slash + 1));
                if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                {
                    Debug.LogWarning("Bundle " + name + ": no component type " + words[0] + " for " + key);
                    continue;
                }
                entries.Add(new KeyValuePair<string, Type>(slash < 0 ? null : words[0].Substring(0, slash), type));
                settings.Add(words.Skip(1).ToArray());
            }
            var prefab = Headless.Player.Prefab(Path.GetFileNameWithoutExtension(key), entries.Where(e => e.Key == null).Select(e => e.Value).ToArray());
            Headless.Runtime.creatingAsset++;
            try
            {
                for (var i = 0; i < entries.Count; i++)
                {
                    var path = entries[i].Key;
                    var type = entries[i].Value;
                    var component = path == null
                        ? prefab.GetComponents<Component>().Where(type.IsInstanceOfType).ElementAt(entries.Take(i).Count(e => e.Key == null && e.Value == type))
                        : Child(prefab.transform, path).gameObject.GetComponent(type) ?? Child(prefab.transform, path).gameObject.AddComponent(type);
                    foreach (var setting in settings[i]) Set(component, setting, prefab);
                }
                Headless.Placeholders.Fill(new List<GameObject> { prefab });
            }
            finally
            {
                Headless.Runtime.creatingAsset--;
            }
            return prefab;
        }

        private static Transform Child(Transform parent, string path)
        {
            foreach (var part in path.Split('/'))
            {
                var child = parent.Find(part);
                if (child == null)
                {
                    var go = new GameObject(part);
                    if (parent is RectTransform) go.AddComponent<RectTransform>();
                    child = go.transform;
                    child.SetParent(parent, false);
                }
                parent = child;
            }
            return parent;
        }

        // "member=value": a public property or field of the component, set to the value in its type; a
        // reference to an object of the prefab is given by its path from the root ('.' for the root); a Vector2 as x;y.
        private static void Set(Component component, string setting, GameObject prefab)
        {
            var parts = setting.Split('=');
            var property = component.GetType().GetProperty(parts[0]);
            var field = property == null ? component.GetType().GetField(parts[0]) : null;
            var type = property != null ? property.PropertyType : field != null ? field.FieldType : null;
            if (type == null) throw new ArgumentException("No member " + parts[0] + " on " + component.GetType().Name);
            object value;
            if (typeof(Object).IsAssignableFrom(type) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                value = Headless.Placeholders.Make(type, parts[1], null, null, null);
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                var target = parts[1] == "." ? prefab : Child(prefab.transform, parts[1]).gameObject;
                value = type == typeof(GameObject) ? (object)target : target.GetComponent(type);
            }
            else if (type == typeof(Vector2))
            {
                var xy = parts[1].Split(';');
                value = new Vector2(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture));
            }
            else value = type.IsEnum ? Enum.Parse(type, parts[1]) : Convert.ChangeType(parts[1], type, System.Globalization.CultureInfo.InvariantCulture);
            if (property != null) property.SetValue(component, value);
            else field.SetValue(component, value);
        }

        private static Type FindType(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }

        private static Type ByExtension(string key)
        {
            switch (Path.GetExtension(key).ToLowerInvariant())
            {
                case ".txt":
                case ".json":
                case ".bytes":
                case ".xml":
                case ".csv":
                    return typeof(TextAsset);
                case ".png":
                case ".jpg":
                    return FindType("UnityEngine.Sprite");
                case ".wav":
                case ".ogg":
                case ".mp3":
                    return FindType("UnityEngine.AudioClip");
                case ".mat":
                    return FindType("UnityEngine.Material");
                case ".controller":
                case ".overridecontroller":
                    return FindType("UnityEngine.RuntimeAnimatorController");
                case ".asset":
                    return typeof(ScriptableObject);
                default:
                    return null;
            }
        }
    }
}
