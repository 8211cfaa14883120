/*
 * Pulls a LinearMover's velocity along a fixed acceleration each frame, so an object moved by that
 * mover curves like a thrown body. If no mover is assigned, Awake takes the one on the same
 * GameObject. Update then adds the scaled gravity every frame, and does nothing while the mover
 * stays null.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    /// <summary>
    /// simulate force of gravity, depends on linearMover implementation
    /// </summary>
    public class Gravity : MonoBehaviour
    {

        [SerializeField]
        private FlexibleVector3 gravityVector = new Vector3(0,-10,0);

        [SerializeField]
        [Tooltip("Set to none in Editor to use the targetLinearMover of this gameObject")]
        private LinearMover targetLinearMover;



        public FlexibleVector3 GravityVector
        {
            get
            {
                return gravityVector;
            }

            set
            {
                gravityVector = value;
            }
        }

        public LinearMover TargetLinearMover
        {
            get
            {
                return targetLinearMover;
            }

            set
            {
                targetLinearMover = value;
            }
        }

        /// <summary>
        /// Gets the default target linear mover if not set in inspector.
        /// </summary>
        private void Awake()
        {
            GetDefaultTargetLinearMover();
        }

        private void GetDefaultTargetLinearMover()
        {
            // Keeps an Inspector assignment, which lets gravity drive a mover on another
            // GameObject.
            if (targetLinearMover == null)
            {
                targetLinearMover = GetComponent<LinearMover>();
            }
        }
        private void ApplyGravityToLinearMover()
        {
            // Acceleration times frame time: with (0,-10,0) and a 0.02 s frame, the stored
            // velocity drops by 0.2 in y per frame.
            TargetLinearMover.Velocity.OriginalVector += GravityVector.EffectiveVector * Time.deltaTime;
        }

        // Update is called once per frame
        void Update()
        {
            if(targetLinearMover != null)
            ApplyGravityToLinearMover();
        }
    }

}
