// Stand-in for the Unity engine API: Screen.
namespace UnityEngine
{
    public static class Screen
    {
        // Pixels; settable in the stand-in only.
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }
}
