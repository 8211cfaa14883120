using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class SpinerZ : MonoBehaviour
    {

        [SerializeField]
        [Tooltip("angle in Degree")]
        private float angularVelocity = 180;

        public float AngularVelocity
        {
            get
            {
                return angularVelocity;
            }

            set
            {
                angularVelocity = value;
            }
        }

        // Update is called once per frame
        void Update()
        {
            // Rotates about z by AngularVelocity degrees per second, frame rate independent.
            transform.Rotate(new Vector3(0, 0, AngularVelocity * Time.deltaTime));
        }

        /// <summary>
        /// Sets the direction of rotation.
        /// </summary>
        /// <param name="clockwise">If set to <c>true</c> clockwise. not Clockwise if false </param>
        public void SetDirection(bool clockwise)
        {
            if (clockwise)
            {
                // Negative speed gives clockwise turning; the magnitude set in the inspector is
                // kept.
                AngularVelocity = -Mathf.Abs(AngularVelocity);
            }
            else
            {
                AngularVelocity = Mathf.Abs(AngularVelocity);
            }
        }
    }
}
