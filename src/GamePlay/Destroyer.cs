/*
 * Base for components that remove a target on StartDestroying; the target is the serialized
 * object, or this component's own GameObject when none is set.
 */
using UnityEngine;

namespace GALDETRO.GamePlay {
    public abstract class Destroyer : MonoBehaviour {

        [SerializeField]
        private GameObject subjectGameObject;

        protected GameObject SubjectGameObject {
            get {
                if (subjectGameObject != null) {
                    return subjectGameObject;
                }

                return gameObject;
            }
        }


        public abstract void StartDestroying();
    }
}
