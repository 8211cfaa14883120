/*
 * Keeps the horizontal offset of the required ObjectFollowerSimple in step with a safe distance.
 * The followed point is placed along x at half the object's world width minus that distance,
 * applied on Awake and again whenever SafeDistance is set.
 */
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine
{
    [RequireComponent(typeof(ObjectFollowerSimple))]
    public class RoadLineController : MonoBehaviour
    {
        private ObjectFollowerSimple objectFollowerSimple;

        [SerializeField]
        private float safeDistance = 5f;

        public float PositionY
        {
            get
            {
                return transform.position.y;
            }
        }

        public float SafeDistance
        {
            get
            {
                return safeDistance;
            }
            set
            {
                safeDistance = value;
                UpdateSafeDistance();
            }
        }

        private void Awake()
        {
            // The follower must be cached before UpdateSafeDistance reads it.
            CacheComponent();
            UpdateSafeDistance();
        }

        private void CacheComponent()
        {
            objectFollowerSimple = GetComponent<ObjectFollowerSimple>();
        }

        private void UpdateSafeDistance()
        {
            Vector3 positionCorrection = objectFollowerSimple.PositionCorrection;
            // Only x changes; y and z of the existing correction stay. Example: lossyScale.x 20
            // and safeDistance 5 give 20 / 2 - 5 = 5.
            positionCorrection.x = transform.lossyScale.x / 2 - safeDistance;
            objectFollowerSimple.PositionCorrection = positionCorrection;
        }
    }
}
