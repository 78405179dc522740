// Stands in for UnityEngine.Screen: the size the host sets through PlayerLoop.SetScreen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }
}
