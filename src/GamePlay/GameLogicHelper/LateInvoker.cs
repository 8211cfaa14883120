/*
 * Raises startEvent once in Start and awakeEvent on every frame while the component is enabled.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class LateInvoker : MonoBehaviour {
        [SerializeField]
        private UnityEvent awakeEvent = new UnityEvent();
        [SerializeField]
        private UnityEvent startEvent = new UnityEvent();


        void Start() {
            startEvent.Invoke();
        }

        void Update() {
            awakeEvent.Invoke();
        }
    }
}
