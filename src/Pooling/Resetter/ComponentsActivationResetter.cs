/*
 * Records which behaviours on this object are enabled and later sets each one back, matching them
 * by their position in the array captured at the last save.
 */
using UnityEngine;

namespace GALDETRO.Pooling.Resetter {
    /// <summary>
    /// Saves and restores the enabled state of every behaviour on its object.
    /// </summary>
    public class ComponentsActivationResetter : MonoBehaviour, IResettable {

        private Behaviour[] behaviours;
        private bool[] savedEnabledStates;


        public void SaveCurrentState() {
            behaviours = GetComponents<Behaviour>();
            savedEnabledStates = new bool[behaviours.Length];
            for (int i = 0; i < behaviours.Length; i++) {
                savedEnabledStates[i] = behaviours[i].enabled;
            }
        }

        /// <summary>
        /// Needs a prior SaveCurrentState. Behaviours added after that save are left as they are,
        /// and the saved list includes this resetter itself.
        /// </summary>
        public void ResetToLastSavedState() {
            for (int i = 0; i < behaviours.Length; i++) {
                behaviours[i].enabled = savedEnabledStates[i];
            }
        }
    }
}
