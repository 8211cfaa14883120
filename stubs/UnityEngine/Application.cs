// Stand-in for the Unity engine API: Application.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; private set; } =
            Path.Combine(Path.GetTempPath(), "UnityEngineStandIn", "PersistentData");

        // Stand-in only: points the data folder elsewhere; PlayerPrefs reads from there at next use.
        public static void SetPersistentDataPath(string path)
        {
            persistentDataPath = path;
            PlayerPrefs.Reload();
        }
    }
}
