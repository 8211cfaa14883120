/*
 * Holds one constant velocity offset that a LinearMover adds to its own velocity for as long as
 * this instance stays in its boost list.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class LinearBoost
    {
        private Vector3 boostVector = Vector3.zero;

        public Vector3 BoostVector
        {
            get
            {
                return boostVector;
            }

            set
            {
                boostVector = value;
            }
        }

        public LinearBoost(Vector3 boostVector)
        {
            BoostVector = boostVector;
        }
    }
}
