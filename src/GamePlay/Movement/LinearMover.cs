/*
 * Moves a transform at a constant velocity each frame, plus any number of additive boosts. Awake
 * falls back to the own transform when none is set. Update sums the effective velocity and every
 * boost, scales the sum by frame time and adds it to the world or the local position. Boosts are
 * added and removed by reference, so callers keep the LinearBoost they added in order to take it
 * off later.
 */
using System.Collections.Generic;
using UnityEngine;


namespace GALDETRO.GamePlay.Movement
{
    [DisallowMultipleComponent]
    public class LinearMover : MonoBehaviour
    {
        [SerializeField]
        private FlexibleVector3 velocity = new Vector3(5, 0, 0);


        [SerializeField]
        [Tooltip("Set to none in Editor to move the gameObject")]
        private Transform subjectTransform;

        [SerializeField]
        [Tooltip("Move in world space or local space")]
        private bool moveInWorldSpace = true;

        /// <summary>
        /// Adding the same instance twice makes it count twice, and Remove takes off one occurrence
        /// at a time.
        /// </summary>
        private List<LinearBoost> linearBoosts = new List<LinearBoost>();

        public FlexibleVector3 Velocity
        {
            get
            {
                return velocity;
            }

            set
            {
                velocity = value;
            }
        }

        public Transform SubjectTransform
        {
            get
            {
                return subjectTransform;
            }

            set
            {
                subjectTransform = value;
            }
        }

        public bool MoveInWorldSpace
        {
            get
            {
                return moveInWorldSpace;
            }

            set
            {
                moveInWorldSpace = value;
            }
        }

        // Use this for initialization
        void Awake()
        {
            GetDefaultTargetTransform();
        }

        private void GetDefaultTargetTransform()
        {
            if (SubjectTransform == null)
            {
                SubjectTransform = GetComponent<Transform>();
            }
        }

        /// <summary>
        /// Moves the target in world space.
        /// </summary>
        private void MoveTargetInWorldSpace()
        {
            SubjectTransform.position += GetBoostedVelocity() * Time.deltaTime;
        }

        /// <summary>
        /// Moves the target in local space.
        /// </summary>
        private void MoveTargetInLocalSpace()
        {
            SubjectTransform.localPosition += GetBoostedVelocity() * Time.deltaTime;
        }

        /// <summary>
        /// Example: effective velocity (5,0,0) and one boost (2,0,0) give (7,0,0), which moves the
        /// subject 0.14 units along x in a 0.02 s frame.
        /// </summary>
        private Vector3 GetBoostedVelocity()
        {
            Vector3 boostedVelocity = Velocity.EffectiveVector;

            for (int i = 0; i < linearBoosts.Count; i++)
            {
                boostedVelocity += linearBoosts[i].BoostVector;
            }

            return boostedVelocity;
        }

        // Update is called once per frame
        void Update()
        {
            // With no subject the frame is skipped, so setting SubjectTransform to null stops
            // movement without removing the component.
            if (SubjectTransform != null)
            {
                // Local space moves relative to the parent, so a moving parent adds its own motion
                // on top.
                if (MoveInWorldSpace)
                {
                    MoveTargetInWorldSpace();
                }
                else
                {
                    MoveTargetInLocalSpace();
                }
            }
        }

        public void AddLinearBoost(LinearBoost linearBoost)
        {
            linearBoosts.Add(linearBoost);
        }

        public void RemoveLinearBoost(LinearBoost linearBoost)
        {
            linearBoosts.Remove(linearBoost);
        }

    }

}
