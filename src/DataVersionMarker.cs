/*
 * On Awake, writes the fixed version string under the DataVersion key to PlayerPrefs and flushes
 * it to disk at once.
 */
using UnityEngine;

namespace GALDETRO
{
    public class DataVersionMarker : MonoBehaviour
    {
        private const string DataVersionMarkerKey = "DataVersion";

        private const string CurrentVersion = "v0";

        private void Awake() => SaveCurrentVersion();

        private void SaveCurrentVersion()
        {
            PlayerPrefs.SetString(DataVersionMarkerKey, CurrentVersion);
            PlayerPrefs.Save();
        }
    }
}
