// Builds GameObject trees from the prefab text files under Resources (the format of DESIGN.md section 3).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Prefab
    {
        static Dictionary<string, List<(int depth, List<string> tokens)>> files = new Dictionary<string, List<(int, List<string>)>>();
        static Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>
        /// Unlike Unity's Object.Instantiate, which copies an existing object, this builds a new
        /// tree from the prefab file on each call and then runs Awake over it.
        /// </summary>
        internal static GameObject Instantiate(string path)
        {
            GameObject root = Build(path, true);
            PlayerLoop.AwakeTree(root);
            return root;
        }

        internal static GameObject Build(string path, bool inScene)
        {
            PlayerLoop.building++;
            try
            {
                GameObject root = BuildTree(path, inScene);
                root.prefabPath = path;
                foreach (GameObject go in root.Tree())
                    foreach (Component c in go.components)
                        Wire(c);
                return root;
            }
            finally
            {
                PlayerLoop.building--;
            }
        }

        static GameObject BuildTree(string path, bool inScene)
        {
            if (!files.TryGetValue(path, out var lines))
                files[path] = lines = Parse(File.ReadAllLines(Resources.File(path, ".prefab") ?? throw new FileNotFoundException("no prefab " + path)));
            List<GameObject> stack = new List<GameObject>();
            foreach (var (depth, tokens) in lines)
            {
                GameObject go = tokens.Count > 1 && tokens[1].StartsWith("<") ? BuildTree(tokens[1].Substring(1), inScene) : new GameObject(tokens[0], inScene);
                go.name = tokens[0];
                foreach (string t in tokens.Skip(1))
                {
                    if (t == "-")
                        go.active = false;
                    else if (t.StartsWith("#"))
                        go.tag = t.Substring(1);
                    else if (t.Contains('='))
                        Set(go, t);
                    else if (!t.StartsWith("<") && t != "Transform")
                        go.AddComponent(Find(t));
                }
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth > 0)
                    go.transform.parent = stack[depth - 1].transform;
                stack.Add(go);
            }
            return stack[0];
        }

        static List<(int, List<string>)> Parse(string[] text)
        {
            var lines = new List<(int, List<string>)>();
            foreach (string line in text)
            {
                string s = line.TrimStart(' ');
                if (s.Length == 0 || s.StartsWith("#"))
                    continue;
                List<string> tokens = new List<string> { "" };
                bool quoted = false;
                foreach (char ch in s.TrimEnd())
                {
                    if (ch == '"')
                        quoted = !quoted;
                    else if (ch == ' ' && !quoted)
                    {
                        if (tokens[^1].Length > 0)
                            tokens.Add("");
                    }
                    else
                        tokens[^1] += ch;
                }
                lines.Add(((line.Length - s.Length) / 2, tokens));
            }
            return lines;
        }

        static Type Find(string name)
        {
            if (!types.TryGetValue(name, out Type type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "Stubs")).SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t)) ?? throw new ArgumentException("no component type " + name);
            return type;
        }

        static void Set(GameObject go, string token)
        {
            int eq = token.IndexOf('='), dot = token.LastIndexOf('.', eq);
            Component c = go.GetComponent(Find(token.Substring(0, dot)));
            string member = token.Substring(dot + 1, eq - dot - 1), value = token.Substring(eq + 1);
            FieldInfo f = c.GetType().GetField(member);
            if (f != null)
                f.SetValue(c, Value(f.FieldType, value));
            else
                c.GetType().GetProperty(member).SetValue(c, Value(c.GetType().GetProperty(member).PropertyType, value));
        }

        static object Value(Type type, string s)
        {
            float[] n = type.IsValueType && s.Contains(',') ? s.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).Concat(new float[3]).ToArray() : null;
            if (type == typeof(Vector2))
                return new Vector2(n[0], n[1]);
            if (type == typeof(Vector3))
                return new Vector3(n[0], n[1], n[2]);
            if (type == typeof(Vector4))
                return new Vector4(n[0], n[1], n[2], n[3]);
            if (type == typeof(Color))
                return new Color(n[0], n[1], n[2], s.Split(',').Length > 3 ? n[3] : 1);
            if (type.IsEnum)
                return Enum.Parse(type, s);
            if (typeof(Object).IsAssignableFrom(type))
            {
                // An asset field gets a new, empty object of the field's type that carries only
                // the given name, whereas Unity would reference the real asset.
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = s;
                return asset;
            }
            return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        // fills null public GameObject/Component fields (and arrays of them) from the descendants named like the field
        static void Wire(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                // Unity restores such references from the saved prefab, but here a field left null
                // is filled only when a descendant's name matches the field name.
                if (f.GetValue(c) != null || !typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
                    continue;
                List<Object> found = new List<Object>();
                foreach (GameObject go in c.gameObject.Tree().Skip(1))
                    if (go.name == f.Name)
                    {
                        Object o = type == typeof(GameObject) ? go : go.GetComponent(type);
                        if (o != null)
                            found.Add(o);
                    }
                if (!f.FieldType.IsArray && found.Count > 0)
                    f.SetValue(c, found[0]);
                else if (f.FieldType.IsArray)
                {
                    Array array = Array.CreateInstance(type, found.Count);
                    for (int i = 0; i < found.Count; i++)
                        array.SetValue(found[i], i);
                    f.SetValue(c, array);
                }
            }
        }
    }
}
