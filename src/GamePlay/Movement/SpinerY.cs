using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class SpinerY : MonoBehaviour
    {

        [SerializeField]
        [Tooltip("angle in Degree")]
        private float angularVelocity = 180;

        // Update is called once per frame
        void Update()
        {
            // Positive degrees per second turn one way; SetDirection flips only the sign, keeping
            // the speed.
            transform.Rotate(new Vector3(0, angularVelocity * Time.deltaTime, 0));
        }

        /// <summary>
        /// Sets the direction of rotation.
        /// </summary>
        /// <param name="clockwise">If set to <c>true</c> clockwise. not Clockwise if false </param>
        public void SetDirection(bool clockwise)
        {
            if (clockwise)
            {
                // Clockwise means a negative angle here, keeping the magnitude.
                angularVelocity = -Mathf.Abs(angularVelocity);
            }
            else
            {
                angularVelocity = Mathf.Abs(angularVelocity);
            }
        }
    }
}
