// Stands in for UnityEngine.Object: names, identity, Instantiate, Destroy; a destroyed object equals null.
using System;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            // Only objects loaded as prefabs can be cloned here, whereas Unity's Instantiate
            // copies any object, including scene objects and components.
            if (go == null || go.prefabPath == null)
                throw new ArgumentException("only prefabs from Resources.Load can be instantiated");
            return Prefab.Instantiate(go.prefabPath);
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                PlayerLoop.destroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            go.keep = true;
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object o)
        {
            return o == null ? destroyed : ReferenceEquals(this, o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
