using UnityEngine;
using UnityEngine.Events;
using System;

namespace GALDETRO.GamePlay.Movement
{
    /// <summary>
    /// change the position of a transform linearly from a start point to an end point in a period
    /// </summary>
    public class MoveBetween : MonoBehaviour
    {
        [SerializeField]
        private Transform subjectTransform;

        [SerializeField]
        private Transform startTransform;

        [SerializeField]
        private Transform endTransform;

        /// <summary>
        /// Range keeps the Inspector's duration above zero; a zero set from code moves straight to
        /// the end.
        /// </summary>
        [SerializeField]
        [Range(0.001f, 30)]
        private float duration = 2;

        [Space]
        [SerializeField]
        private UnityEvent FinishEvent = new UnityEvent();

        [SerializeField]
        [Space]
        private bool useZ;

        /// <summary>
        /// The moving callback. It will be called when moving stops.
        /// </summary>
        private Action callback;

        /// <summary>
        /// The time since moving starts.
        /// </summary>
        private float timeCounter;

        /// <summary>
        /// The moving status. there is nothing to move if false.
        /// </summary>
        private bool movingFlag;

        /// <summary>
        /// Gets or sets the start transform.
        /// </summary>
        /// <value>The start transform.</value>
        public Transform StartTransform
        {
            get
            {
                return startTransform;
            }

            set
            {
                startTransform = value;
            }
        }

        /// <summary>
        /// Gets or sets the end transform.
        /// </summary>
        /// <value>The end transform.</value>
        public Transform EndTransform
        {
            get
            {
                return endTransform;
            }

            set
            {
                endTransform = value;
            }
        }

        /// <summary>
        /// Gets or sets whether using z axis
        /// </summary>
        public bool UseZ
        {
            get
            {
                return useZ;
            }

            set
            {
                useZ = value;
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public float Duration
        {
            get
            {
                return duration;
            }

            set
            {
                duration = value;
            }
        }

        /// <summary>
        /// Start moving the specified gameObject, duration and callback.
        /// </summary>
        /// <param name="subjectTransform">Sets the moving.</param>
        /// <param name="duration">Sets the duration.</param>
        /// <param name="callback">Sets the callback.</param>
        public void StartMoving(Transform subjectTransform, float duration, Action callback)
        {
            // The callback set here replaces any earlier one and is also used when the movement
            // finishes.
            this.callback = callback;
            Duration = duration;
            this.subjectTransform = subjectTransform;
            timeCounter = 0;
            // The subject snaps to the start at once, before the first Update.
            UpdateSubjectTransformPosition();
            enabled = true;
            movingFlag = true;
        }

        /// <summary>
        /// Start moving transformTomove with duration.
        /// </summary>
        public void StartMoving()
        {
            Transform trans = (subjectTransform == null) ? this.transform : this.subjectTransform;
            StartMoving(trans, Duration, null);
        }

        /// <summary>
        /// Start moving transformTomove.
        /// </summary>
        /// <param name="duration">Sets the duration.</param>
        public void StartMoving(float duration)
        {
            Transform trans = (subjectTransform == null) ? this.transform : this.subjectTransform;
            StartMoving(trans, duration, null);
        }

        /// <summary>
        /// Start moving transformTomove.
        /// </summary>
        /// <param name="duration">Sets the duration</param>
        /// <param name="callback">Callback.</param>
        public void StartMoving(float duration, Action callback)
        {
            Transform trans = (subjectTransform == null) ? this.transform : this.subjectTransform;
            StartMoving(trans, duration, callback);
        }

        // Use this for initialization
        void Awake()
        {           
            // Keeps the component idle until a StartMoving call turns it on, unless StartMoving
            // already ran before Awake.
            if (!movingFlag)
            {
                enabled = false;
            }
        }

        // Update is called once per frame
        void Update()
        {
            // MoveTowards lands exactly on Duration, so this exact float comparison does hit once
            // the end is reached.
            if (timeCounter == Duration)
            {
                // Finishing is checked before moving, so one more frame still places the subject
                // exactly at the end point.
                FinishMoving();
            }
                         
            UpdateSubjectTransformPosition();
            UpdateTimeCounter();
        }

        private void UpdateTimeCounter()
        {
            // Clamped at Duration so the lerp fraction never goes past 1.
            timeCounter = Mathf.MoveTowards(timeCounter, Duration, Time.deltaTime);
        }

        /// <summary>
        /// Updates the position of the subject transform.
        /// </summary>
        private void UpdateSubjectTransformPosition()
        {
			Vector3 startTransformPosition=StartTransform.position;
			Vector3 endTransformPosition=EndTransform.position;

			// Without UseZ the subject keeps its own depth and only x and y are interpolated.
			if(!UseZ)
			{
				startTransformPosition.z=subjectTransform.position.z;
				endTransformPosition.z=subjectTransform.position.z;
			}

			// Start and end are read every frame, so moving endpoints are followed, e.g. at half
			// of a 2 s duration the subject sits midway.
			subjectTransform.position=Vector3.Lerp(startTransformPosition,endTransformPosition,Duration > 0 ? timeCounter/Duration : 1);
        }
        
        private void FinishMoving()
        {
            movingFlag = false;
            enabled = false;
            // The callback runs before FinishEvent, after the component is already disabled.
            if (callback != null)
            {
                callback();
            }
            FinishEvent.Invoke();
        }

    }
}
