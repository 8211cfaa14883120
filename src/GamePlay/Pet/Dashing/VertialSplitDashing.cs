using UnityEngine;

namespace GALDETRO.GamePlay.Pet.Dashing
{
    /// <summary>
    /// Player controls the dash transform vertically by two separed components
    /// 
    /// </summary>
    public class VertialSplitDashing : CoinsDashTransformController
    {
        [Tooltip("units/second")]
        [Space]
        [SerializeField]
        private float dashingSpeed = 5;

        private float referenceCameraPositionY;
      
        protected override void OnInitialization()
        {
            // Camera height captured once, used as the screen split between up and down.
            referenceCameraPositionY = ReferenceCamera.transform.position.y;
            
        }

        void Update()
        {
            UpdateInput();
        }
        /// <summary>
        /// Updates the input.compare user input position with last framing position.
        /// </summary>
        private void UpdateInput()
        {
            // Keyboard first, then touch, then mouse; the first handled source ends this frame.
            if (UpdateKeyboard())
            {
                return;
            }



            if (UpdateTouch())
            {
                return;
            }

            if (UpdateMouse())
            {
                return;
            }
        }

        /// <summary>
        /// Updates the input.
        /// </summary>
        /// <returns><c>true</c>, if not exit touch,<c>false</c> otherwise.</returns>
        private bool UpdateKeyboard()
        {
            return false;
        }

        /// <summary>
        /// Updates the mobile touch.
        /// </summary>
        /// <returns><c>true</c>, if not exit touch,<c>false</c> otherwise.</returns>
        private bool UpdateTouch()
        {
            if (Input.touchCount > 0)
            {
                float touchingPositionY = ReferenceCamera.ScreenToWorldPoint(Input.touches[0].position).y;

                // Touching above the stored camera height moves up, otherwise down, at
                // dashingSpeed units per second.
                if (touchingPositionY > referenceCameraPositionY)
                {
                    MoveUp(dashingSpeed * Time.deltaTime);
                }
                else
                {
                    MoveDown(dashingSpeed * Time.deltaTime);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the mouse we used in PC.
        /// </summary>
        /// <returns><c>true</c>, if not exit touch,<c>false</c> otherwise.</returns>
        private bool UpdateMouse()
        {
            if (Input.GetMouseButton(0))
            {
                // 2D only
                float mousePositionY = ReferenceCamera.ScreenToWorldPoint(Input.mousePosition).y;
                if (mousePositionY > referenceCameraPositionY)
                {
                    MoveUp(dashingSpeed * Time.deltaTime);
                }
                else
                {
                    MoveDown(dashingSpeed * Time.deltaTime);
                }

                return true;
            }

            return false;
        }

        public void OnDrawGizmos()
        {
            // Keeps the speed positive in the editor so the direction comes only from the input
            // side.
            dashingSpeed = Mathf.Abs(dashingSpeed);
        }
    }
}
