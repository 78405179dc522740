// Stands in for UnityEngine.Transform: the object tree and local placement.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localScale = Vector3.one, localEulerAngles;

        public Transform parent
        {
            get { return parentT; }
            // Setting the parent leaves localPosition unchanged, unlike Unity's setter, which
            // keeps the world position.
            set
            {
                if (parentT == null)
                    PlayerLoop.roots.Remove(go);
                else
                    parentT.children.Remove(this);
                parentT = value;
                if (value != null)
                    value.children.Add(this);
                else if (go.inScene)
                    PlayerLoop.roots.Add(go);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.Find(t => t.go.name == name);
        }

        public void Rotate(float x, float y, float z)
        {
            // Unlike Unity, this only adds to the Euler angles.
            localEulerAngles += new Vector3(x, y, z);
        }
    }
}
