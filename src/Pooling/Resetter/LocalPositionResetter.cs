/*
 * Remembers its transform's local position on SaveCurrentState and puts it back on
 * ResetToLastSavedState; before any save, the stored value is the zero vector.
 */
using UnityEngine;

namespace GALDETRO.Pooling.Resetter {
    /// <summary>
    /// Saves and restores its transform's local position.
    /// </summary>
    public class LocalPositionResetter : MonoBehaviour, IResettable {

        private Vector3 savedLocalPosition;


        public void SaveCurrentState() {
            savedLocalPosition = transform.localPosition;
        }

        public void ResetToLastSavedState() {
            transform.localPosition = savedLocalPosition;
        }
    }
}
