/*
 * Removes the target by deactivating it, so it can be reactivated later.
 */
using System. 
    Collections;
using UnityEngine;

namespace GALDETRO.GamePlay {
    public class DestroyerSimple : Destroyer {

        public override void StartDestroying() {
            SubjectGameObject.SetActive(false);
        }
    }
}
