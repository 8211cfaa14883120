/*
 * Holds one inspector-set explosion kind on a GameObject; only one such tag per object is allowed.
 */
using UnityEngine;

namespace GALDETRO.GamePlay {
    [DisallowMultipleComponent]
    public class ExplosionKindTag : MonoBehaviour {
        [SerializeField]
        private ExplosionKind explosionKind;

        public ExplosionKind ExplosionKind {
            get {
                return explosionKind;
            }
        }
    }
}
