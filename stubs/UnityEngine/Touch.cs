// Stands in for UnityEngine.Touch.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }
}
