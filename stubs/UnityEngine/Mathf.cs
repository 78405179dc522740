// Stands in for UnityEngine.Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }
}
