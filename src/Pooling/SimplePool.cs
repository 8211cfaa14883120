using UnityEngine;

namespace GALDETRO.Pooling {
    /// <summary>
    /// Fills itself with count inactive copies of the prototype when it wakes.
    /// </summary>
    public class SimplePool : Pool {

        [SerializeField]
        private RecyclableObject prototype;
        [SerializeField]
        private int count = 10;


        private void Awake() {
            for (int i = 0; i < count; i++) {
                ReAddRecylableObject(Instantiate(prototype));
            }
        }
    }
}
