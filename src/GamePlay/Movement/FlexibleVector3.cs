/*
 * A serializable 3D vector with a switch per axis: the stored vector keeps all three values, and
 * the effective vector reports zero for every switched-off axis. Implicit conversions let it stand
 * in for a Vector3 in both directions. A Vector3 becomes one with all axes on, and conversion back
 * yields the effective vector, not the stored one.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    [System.Serializable]
    public class FlexibleVector3 {
        [SerializeField] private Vector3 originalVector;
        [SerializeField] private bool activeX;
        [SerializeField] private bool activeY;
        [SerializeField] private bool activeZ;


        public bool ActiveX {
            get => activeX;
            set => activeX = value;
        }

        public bool ActiveY {
            get => activeY;
            set => activeY = value;
        }

        public bool ActiveZ {
            get => activeZ;
            set => activeZ = value;
        }

        public void SetActiveX(bool active) {
            ActiveX = active;
        }

        public void SetActiveY(bool active) {
            ActiveY = active;
        }

        public void SetActiveZ(bool active) {
            ActiveZ = active;
        }

        /// <summary>
        /// Changes only the stored value; it shows in EffectiveVector only while that axis is
        /// active.
        /// </summary>
        public void SetOriginalX(float value) {
            originalVector.x = value;
        }

        public void SetOriginalY(float value) {
            originalVector.y = value;
        }
        
        public void SetOriginalZ(float value) {
            originalVector.z = value;
        }


        /// <summary>
        /// With a stored vector (1, 2, 3) and only Y off, this gives (1, 0, 3).
        /// </summary>
        public Vector3 EffectiveVector {
            get {
                return new Vector3 {
                    x = ActiveX ? OriginalVector.x : 0f,
                    y = ActiveY ? OriginalVector.y : 0f,
                    z = ActiveZ ? OriginalVector.z : 0f
                };
            }
        }

        public Vector3 OriginalVector {
            get => originalVector;
            set => originalVector = value;
        }

        /// <summary>
        /// Returns the masked vector, so axes that are off read as zero after conversion.
        /// </summary>
        public static implicit operator Vector3(FlexibleVector3 x) {
            return x.EffectiveVector;
        }

        /// <summary>
        /// Every axis starts active, so converting a Vector3 and back returns the same values.
        /// </summary>
        public static implicit operator FlexibleVector3(Vector3 v) {
            return new FlexibleVector3 {
                OriginalVector = v,
                ActiveX = true,
                ActiveY = true,
                ActiveZ = true
            };
        }
    }
}
