/*
 * Base for components that steer a transform up and down within a band around its starting height
 * while dashing. The first Initialize, run from Awake, saves that height and fixes the band from
 * the offsets. StartDashing enables the component and calls the OnStartDashing hook; StopDashing
 * puts the height back and disables it. Subclasses read input in their own Update and call MoveUp
 * or MoveDown, which only change y.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Pet.Dashing
{
    public abstract class CoinsDashTransformController : MonoBehaviour
    {
        [SerializeField]
        private Camera referenceCamera;

        [SerializeField]
        private Transform coinsDashTransform;

        [SerializeField]
        private float maxOffsetY = 3;

        [SerializeField]
        private float minOffsetY = -3;

        /// <summary>
        /// Set only while dashing. Awake uses it to keep the component enabled when StartDashing
        /// ran before Awake.
        /// </summary>
        private bool dashingFlag;

        private bool isInitialized;

        private float savedCoinsDashPositionY;

        protected Camera ReferenceCamera
        {
            get
            {
                return referenceCamera;
            }

            private set
            {
                referenceCamera = value;
            }
        }

        protected Transform CoinsDashTransform
        {
            get
            {
                return coinsDashTransform;
            }

            private set
            {
                coinsDashTransform = value;
            }
        }

        protected float MaxOffsetY
        {
            get
            {
                return maxOffsetY;
            }

            private set
            {
                maxOffsetY = value;
            }
        }

        protected float MinOffsetY
        {
            get
            {
                return minOffsetY;
            }

            private set
            {
                minOffsetY = value;
            }
        }

        protected float MaxY
        {
            get
            {
                return maxY;
            }

            private set
            {
                maxY = value;
            }
        }

        protected float MinY
        {
            get
            {
                return minY;
            }

            private set
            {
                minY = value;
            }
        }

        private float maxY, minY;

        private void Awake()
        {
            if (!dashingFlag)
            {
                enabled = false;
            }
            // Bounds come from the transform's height at this moment, not from when dashing
            // starts.
            Initialize();
        }

        public void StartDashing()
        {
            Initialize();
            dashingFlag = true;
            this.enabled = true;
            OnStartDashing();
        }

        public void StopDashing()
        {
            // Restoring first returns the transform to the height saved at initialization before
            // the stop hook runs.
            RestoreCoinsDashPosition();
            dashingFlag = false;
            this.enabled = false;
            OnStopDashing();
        }

        protected virtual void OnStartDashing()
        { }

        protected virtual void OnStopDashing()
        { }

        protected virtual void OnInitialization()
        { }

        protected void MoveUp(float maxDelta)
        {
            Vector3 currentPosition = this.coinsDashTransform.position;
            // MoveTowards never passes the bound: at y 4.9 with MaxY 5 and maxDelta 0.5, y stops
            // at 5.
            currentPosition.y = Mathf.MoveTowards(currentPosition.y, MaxY, maxDelta);
            this.coinsDashTransform.position = currentPosition;
        }

        protected void MoveDown(float maxDelta)
        {
            Vector3 currentPosition = this.coinsDashTransform.position;
            currentPosition.y = Mathf.MoveTowards(currentPosition.y, MinY, maxDelta);
            this.coinsDashTransform.position = currentPosition;
        }

        private void Initialize()
        {
            // Runs once per instance, so later dashes reuse the first saved height and bounds.
            if (isInitialized)
                return;

            SaveInitialCoinsDashPosition();
            CalculateMinMaxY();
            // The hook runs after the bounds exist, so overrides may read MinY and MaxY.
            OnInitialization();

            isInitialized = true;
        }

        private void SaveInitialCoinsDashPosition()
        {
            savedCoinsDashPositionY = coinsDashTransform.position.y;
        }

        private void RestoreCoinsDashPosition()
        {
            Vector3 position = coinsDashTransform.position;
            position.y = savedCoinsDashPositionY;
            coinsDashTransform.position = position;
        }

        private void CalculateMinMaxY()
        {
            // Example: a starting y of 2 with offsets -3 and 3 gives MinY -1 and MaxY 5.
            MinY = this.coinsDashTransform.transform.position.y + minOffsetY;
            MaxY = this.coinsDashTransform.transform.position.y + maxOffsetY;
        }

    }
}
