/*
 * Sets a sprite renderer to a chosen tint colour and, through IResettable, can save the renderer's
 * current colour and put it back later.
 */
using UnityEngine;
using GALDETRO.Pooling;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class SpriteTinter : MonoBehaviour, IResettable {
        [SerializeField]
        private SpriteRenderer spriteRenderer;


        [SerializeField]
        private Color tintColor = Color.white;
        private Color savedColor = Color.white;


        void IResettable.ResetToLastSavedState() {
            Tint(savedColor);
        }

        void IResettable.SaveCurrentState() {
            // Saves the renderer's colour as it is now, not the tint, so a reset after tinting
            // returns to the colour saved before it.
            savedColor = spriteRenderer.color;
        }


        private void Tint(Color color) {
            spriteRenderer.color = color;
        }

        public void Tint() {
            Tint(tintColor);
        }

        /// <summary>
        /// Reset is an editor callback, so the renderer is filled in when the component is added or
        /// reset in the inspector.
        /// </summary>
        private void Reset() {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
    }
}
