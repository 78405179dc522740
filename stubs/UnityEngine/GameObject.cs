// Stands in for UnityEngine.GameObject: components, activity, lookup by name and tag, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, inScene, keep;
        internal string prefabPath;
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene)
                PlayerLoop.roots.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activating runs only Awake here, whereas Unity also sends OnEnable, and OnDisable on
        /// deactivation, which this stub never calls.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
                PlayerLoop.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (inScene && PlayerLoop.building == 0 && activeInHierarchy)
                PlayerLoop.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        /// <summary>
        /// This includes components on inactive descendants, unlike Unity, whose parameterless form
        /// skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Tree())
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed)
                        list.Add(t);
            return list.ToArray();
        }

        // this object and its descendants, depth first
        internal List<GameObject> Tree()
        {
            List<GameObject> list = new List<GameObject> { this };
            foreach (Transform child in transform.children)
                list.AddRange(child.gameObject.Tree());
            return list;
        }

        static IEnumerable<GameObject> Active()
        {
            foreach (GameObject root in PlayerLoop.roots.ToArray())
                foreach (GameObject go in root.Tree())
                    if (go.activeInHierarchy)
                        yield return go;
        }

        /// <summary>
        /// Compares whole names only, whereas Unity also accepts a path with '/' separators.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Active())
                if (go.name == name)
                    return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// Any tag is accepted and an undefined one gives an empty array, unlike Unity, which
        /// throws for a tag not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Active())
                if (go.tag == tag)
                    list.Add(go);
            return list.ToArray();
        }

        /// <summary>
        /// If no component has the method, nothing happens, whereas Unity by default logs an error
        /// that the message has no receiver.
        /// </summary>
        public void SendMessage(string method, object arg)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    PlayerLoop.Call(c, method, arg);
        }
    }
}
