/*
 * Forwards an explosion of one configured object at one configured point to
 * ExplosiveDestroyerGlobal. The kind comes from the inspector setting, from a caller, or from an
 * InteractiveItem on the same GameObject.
 */
using UnityEngine;

namespace GALDETRO.GamePlay {
    public class ExplosiveDestroyerInvoker : MonoBehaviour {
        [SerializeField]
        private GameObject objectToDestroy;

        [SerializeField]
        private Transform explosionPosition;

        [SerializeField]
        private ExplosionKind explosionKind;

        [Tooltip("Dont actually Destroy the GameObject, just deactivate it instead")]
        [SerializeField]
        private bool sleepOnly = false;


        public void Explode() {
            Explode(explosionKind);
        }

        // When used from GameLogicHelper's script, call this
        public void ExplodeUsingInteractiveItem() {
            // Here the kind comes from the InteractiveItem on this same GameObject rather than
            // from the serialized explosionKind.
            InteractiveItem item = GetComponent<InteractiveItem>();
            Explode(item.ExplosionKind);
        }


        public void Explode(ExplosionKind explosionKind) {
            // The position is read at call time, so a moving explosion point is taken where it is
            // when the explosion happens.
            ExplosiveDestroyerGlobal.Current.Explode(explosionKind, explosionPosition.position, objectToDestroy, sleepOnly);
        }
    }
}
