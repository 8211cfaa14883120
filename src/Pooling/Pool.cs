using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Pooling {
    /// <summary>
    /// Keeps inactive recyclable objects; TakeOne hands one out active, ReAddRecylableObject takes
    /// it back inactive.
    /// </summary>
    public class Pool : MonoBehaviour {

        private List<RecyclableObject> recyclableObjects = new List<RecyclableObject>();

        public bool Available {
            get {
                return recyclableObjects.Count > 0;
            }
        }

        /// <summary>
        /// Check Available first; an empty pool throws.
        /// </summary>
        public T TakeOne<T>() where T : Component {
            int index = recyclableObjects.Count - 1;
            RecyclableObject recyclableObject = recyclableObjects[index];
            recyclableObjects.RemoveAt(index);
            recyclableObject.Pool = this;
            recyclableObject.gameObject.SetActive(true);
            return recyclableObject.GetComponent<T>();
        }

        public void ReAddRecylableObject(RecyclableObject recyclableObject) {
            recyclableObject.gameObject.SetActive(false);
            recyclableObjects.Add(recyclableObject);
        }
    }
}
