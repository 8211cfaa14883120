/*
 * Bounces an object's y between minY and maxY at a constant speed in physics steps, in world or
 * local space. OnEnable places it at the chosen fraction of the range and sets a signed speed.
 * FixedUpdate advances y and reverses direction at either bound. Only y is written, so other code
 * can still move x and z.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class UpDown : MonoBehaviour
    {
        [SerializeField]
        [Space]
        private bool moveInWorldSpace;

        [SerializeField]
        private float minY = -0.5f;

        [SerializeField]
        private float maxY = 0.5f;

        [SerializeField]
        private float periodDuration = 1f;

        [SerializeField]
        [Range(0, 1)]
        private float initialPosition = 0.5f;

        [SerializeField]
        [Tooltip("true: reach to max")]        
        private bool initialDirection = true;

        private float currentY;
        private float speed = 3f;

        public float MinY
        {
            get
            {
                return minY;
            }

            set
            {
                minY = value;
            }
        }

        public float MaxY
        {
            get
            {
                return maxY;
            }

            set
            {
                maxY = value;
            }
        }

        public float PeriodDuration
        {
            get
            {
                return periodDuration;
            }

            set
            {
                periodDuration = value;
            }
        }

        public float InitialPosition
        {
            get
            {
                return initialPosition;
            }

            set
            {
                initialPosition = value;
            }
        }

        public bool InitialDirection
        {
            get
            {
                return initialDirection;
            }

            set
            {
                initialDirection = value;
            }
        }

        private void OnEnable()
        {
            // Lerp clamps InitialPosition to 0..1, so 0.5 with the defaults starts at y 0.
            currentY = Mathf.Lerp(MinY, MaxY, InitialPosition);
            // PeriodDuration is the time for one sweep from bound to bound: a range of 1 over 1 s
            // gives 1 unit/s, positive towards maxY. This replaces the field's initial 3 before
            // any FixedUpdate runs.
            speed = Mathf.Abs((MaxY - MinY) / PeriodDuration) * (InitialDirection ? 1 : -1);

            UpdatePosition();

        }
        // Update is called once per frame
        void FixedUpdate()
        {
            currentY += Time.fixedDeltaTime * speed;

            // An overshoot flips direction and snaps to the bound, dropping the extra distance: at
            // y 0.49 with speed 1 and a 0.02 s step, y reaches 0.51, then becomes 0.5 heading
            // down.
            if (currentY > MaxY || currentY < MinY)
            {
                speed *= -1;
                currentY = Mathf.Clamp(currentY, MinY, MaxY);
            }

            UpdatePosition();
        }

        private void UpdatePosition()
        {
            if (moveInWorldSpace)
            {
                Vector3 currentPosition = this.transform.position;
                currentPosition.y = currentY;
                this.transform.position = currentPosition;
            }
            else
            {
                Vector3 currentLocalPosition = this.transform.localPosition;
                currentLocalPosition.y = currentY;
                this.transform.localPosition = currentLocalPosition;

            }
        }
    }
}
