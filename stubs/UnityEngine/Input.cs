// Stands in for UnityEngine.Input: what the host set through PlayerLoop, for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal class State
        {
            public List<Touch> touches = new List<Touch>();
            public Vector3 mouse;
            public bool held, down, up;
            public HashSet<KeyCode> keys = new HashSet<KeyCode>();
        }

        internal static State next = new State(), now = new State();

        public static int touchCount => now.touches.Count;
        public static Vector3 mousePosition => now.mouse;

        public static Touch GetTouch(int index) => now.touches[index];
        /// <summary>
        /// Buttons other than 0 always read false, unlike Unity, which also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && now.held;
        public static bool GetMouseButtonDown(int button) => button == 0 && now.down;
        public static bool GetMouseButtonUp(int button) => button == 0 && now.up;
        public static bool GetKeyDown(KeyCode key) => now.keys.Contains(key);
    }
}
