using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class Scaler : MonoBehaviour
    {
        private float scaleFrom;

        private float scaleTo;

        private float duration;

        private Transform subjectTransform;

        private float timeCounter;

        private bool scalingFlag;

        private Vector3 currentScale;


        // Use this for initialization
        void Awake()
        {
            // Stays off until StartScaling runs.
            if (!scalingFlag)
            {
                enabled = false;
            }
        }


        /// <summary>
        /// Starts the scaling.
        /// </summary>
        /// <param name="subjectTransform">Subject transform.</param>
        /// <param name="scaleFrom">Scale from.</param>
        /// <param name="scaleTo">Scale to.</param>
        /// <param name="duration">Duration.</param>
        public void StartScaling(Transform subjectTransform, float scaleFrom, float scaleTo, float duration)
        {
            this.subjectTransform = subjectTransform;
            this.scaleFrom = scaleFrom;
            this.scaleTo = scaleTo;
            this.duration = duration;
            timeCounter = 0;
            // Applies scaleFrom at once, before the first Update.
            UpdateScale();
            scalingFlag = true;
            enabled = true;
        }

        // Update is called once per frame
        void Update()
        {
            UpdateScale();
            UpdateTimeCounter();
        }

        private void UpdateTimeCounter()
        {
            // Reaching duration exactly applies the target scale and ends the scaling in the same
            // frame.
            timeCounter = Mathf.MoveTowards(timeCounter, duration, Time.deltaTime);
            if (timeCounter == duration)
            {
                UpdateScale();
                FinishScaling();
            }
        }

        /// <summary>
        /// Updates the scale.
        /// </summary>
        private void UpdateScale()
        {
            // Uniform scale on all axes; a zero duration goes straight to scaleTo.
            currentScale = Vector3.one * Mathf.Lerp(scaleFrom, scaleTo, duration > 0 ? timeCounter / duration : 1);
            subjectTransform.localScale = currentScale;
        }

        /// <summary>
        /// Stops scaling and disables this component.
        /// </summary>
        private void FinishScaling()
        {          
            scalingFlag = false;
            enabled = false;
        }
    }
}
