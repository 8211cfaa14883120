/*
 * Raises one inspector event each time the component or its GameObject becomes enabled, and
 * another each time it becomes disabled.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class ActivationInvoker : MonoBehaviour {

        [SerializeField]
        private UnityEvent EnableEvent = new UnityEvent();
        [SerializeField]
        private UnityEvent DisableEvent = new UnityEvent();



        public void OnEnable() {
            EnableEvent.Invoke();
        }

        public void OnDisable() {
            DisableEvent.Invoke();
        }
    }
}
