/*
 * Flies a cloud object between corner anchor transforms. The object is hidden by default, shown
 * while a MoveBetween movement runs, and hidden again from the movement's completion callback. The
 * MoveBetween component is cached lazily, so the moving methods also work before Awake has run.
 */
using GALDETRO.GamePlay.Movement;

using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    public class CloudController : MonoBehaviour
    {
        [SerializeField] GameObject cloudRegion;
        
        [SerializeField, Space] Transform lowerLeft;
        [SerializeField] Transform upperLeft;
        [SerializeField] Transform lowerRight;
        [SerializeField] Transform upperRight;

        MoveBetween moveBetween;

        bool movingFlag = false;
        bool isInitialized = false;

        /// <summary>
        /// Awake runs when a hidden cloud is first enabled by StartMoving. movingFlag is already
        /// true then, so the cloud is not hidden again.
        /// </summary>
        void Awake()
        {
            if (!this.movingFlag)
            {
                this.gameObject.SetActive(false);
            }

            Initialize();
        }

        /// <summary>
        /// The guard makes this idempotent, because it can be reached from both Awake and
        /// StartMoving.
        /// </summary>
        void Initialize()
        {
            if (this.isInitialized)
            {
                return;
            }

            CacheComponents();

            this.isInitialized = true;
        }

        void CacheComponents()
        {
            this.moveBetween = GetComponent<MoveBetween>();
        }

        public void StartMovingFromUpperRightToLowerLeft(float duration)
        {
            StartMoving(this.upperRight, this.lowerLeft, duration);
        }

        public void StartMovingFromLowerRightToUpperLeft(float duration)
        {
            StartMoving(this.lowerRight, this.upperLeft, duration);
        }

        void StartMoving(Transform start, Transform end, float duration)
        {
            Initialize();

            this.moveBetween.StartTransform = start;
            this.moveBetween.EndTransform = end;
            // When the movement completes, the flag is cleared and the object is hidden, ready for
            // the next StartMoving call.
            this.moveBetween.StartMoving(duration, () =>
            {
                this.movingFlag = false;
                this.gameObject.SetActive(false);
            });

            // The flag must be set before SetActive(true), so that an Awake triggered by
            // activation keeps the object visible.
            this.movingFlag = true;
            this.gameObject.SetActive(true);
        }
    }
}
