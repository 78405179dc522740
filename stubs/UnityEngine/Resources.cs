// Stands in for UnityEngine.Resources: loads prefabs (text format, see Prefab) and text assets beside the build.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string File(string path, string ext)
        {
            // Looks only in a Resources folder under the app's base directory, not in Unity's
            // built asset data.
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ext);
            return System.IO.File.Exists(file) ? file : null;
        }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object o))
                return o;
            if (File(path, ".prefab") != null)
                o = Prefab.Build(path, false);
            else if (File(path, ".txt") != null)
                o = new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(File(path, ".txt")) };
            return loaded[path] = o;
        }
    }
}
