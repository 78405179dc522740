// Stands in for UnityEngine.Application: frame rate and level loading (done by PlayerLoop at the end of the frame).
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName { get; internal set; }
        internal static string pendingLevel;

        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }
    }
}
