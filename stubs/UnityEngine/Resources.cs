// Stand-in for the Unity engine (UnityEngine.Resources): loads text assets from the repository's
// Resources/ folder (UnityEngine.Headless.Player.ResourcesPath): Load<TextAsset>("x") reads Resources/x.* ,
// LoadAll<TextAsset>("dir") every file under Resources/dir (or the file "dir" itself).
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, System.Type systemTypeInstance)
        {
            // This stub only knows text assets, so any other type gives null, whereas Unity loads
            // sprites, prefabs and other asset types.
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            var file = Files(path, false).FirstOrDefault();
            return file == null ? null : Read(file);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Any type other than a text asset likewise gives an empty array here.
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset))) return new T[0];
            return Files(path, true).Select(f => (T)(Object)Read(f)).ToArray();
        }

        private static string[] Files(string path, bool folder)
        {
            var full = Path.Combine(Headless.Player.ResourcesPath, path);
            if (folder && Directory.Exists(full))
            {
                return Directory.GetFiles(full, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, System.StringComparer.Ordinal).ToArray();
            }
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return new string[0];
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f, System.StringComparer.Ordinal).ToArray();
        }

        private static TextAsset Read(string file)
        {
            return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }
    }
}
