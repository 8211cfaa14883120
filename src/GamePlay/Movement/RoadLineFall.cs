/*
 * Drops an object once it drifts past the road line's edge. Update tests its x against the cached
 * road line each frame. On the first hit it raises the falling event and starts a coroutine that
 * accelerates the object downward until it has fallen fallingDistance. The component then disables
 * itself and can destroy a chosen GameObject.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace GALDETRO.GamePlay.Movement
{
    [DisallowMultipleComponent]
    public class RoadLineFall : MonoBehaviour
    {
        private const float GravityY = -30f;

        [SerializeField]
        private float fallingDistance = 8;

        [SerializeField]
        private GameObject gameObjectToDestroyAfterFalling;

        [SerializeField]
        private UnityEvent fallingEvent = new UnityEvent();

        private Transform roadLineTransform;

        private float haftRoadLineWidth;

        private bool fallingFlag;
        // Use this for initialization
        void Awake()
        {
            CacheComponents();
            // Half the road line's world scale on x, so a scale of 4 gives 2.
            haftRoadLineWidth = roadLineTransform.lossyScale.x / 2;
        }

        public void OnEnable()
        {
            fallingFlag = false;
         
        }
        private void CacheComponents()
        {
            this.roadLineTransform = InteractiveItem.RoadLineTransform;
        }

        /// <summary>
        /// Determines whether the gameObject is out of roadLine.
        /// </summary>
        /// <returns><c>true</c> if the gameObject out of roadLine; otherwise, <c>false</c>.</returns>
        private bool OutOfRoadLine()
        {
            float distance = roadLineTransform.position.x - this.transform.position.x;          
            // Only the side where the object has the lower x counts: centre x 10, object x 8 and
            // half width 2 give a distance of 2, which is out.
            if ( distance>= haftRoadLineWidth)
            {
                return true;
            }
            return false;
        }


        void Update()
        {
            // Prevents a second coroutine from starting while one fall is running.
            if (fallingFlag)
            {
                return;
            }

            if (OutOfRoadLine())
            {
                this.fallingFlag = true;
                this.fallingEvent.Invoke();
                StartCoroutine(Fall());
            }
        }

        IEnumerator Fall()
        {
            float speedY = 0;
            float feltDistance = 0;

            // speedY grows negative, so deltaY is negative and subtracting it makes feltDistance
            // grow; under -30 the default 8 units take about 0.73 s.
            while (feltDistance < fallingDistance)
            {
                speedY += GravityY * Time.deltaTime;
                float deltaY = speedY * Time.deltaTime;
                // Translate with no space argument moves along the object's own axes.
                this.transform.Translate(0, deltaY, 0);
                feltDistance -= deltaY;
                yield return null;
            }

            StopFalling();
            yield return null;
        }

        private void StopFalling()
        {
            this.enabled = false;
            this.fallingFlag = false;
            if (gameObjectToDestroyAfterFalling != null)
            {
                Destroy(gameObjectToDestroyAfterFalling);
            }
        }
    }
}
