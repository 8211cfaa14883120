using UnityEngine;

namespace GALDETRO.Pooling {
    /// <summary>
    /// An object handed out by a Pool; Pool is the pool it came from, null when it came from none.
    /// </summary>
    public class RecyclableObject : MonoBehaviour {

        private Pool pool;

        public Pool Pool {
            get {
                return pool;
            }
            set {
                pool = value;
            }
        }
    }
}
