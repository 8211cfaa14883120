/*
 * Base for assets that hand out road segment data one piece at a time. NextRoadSegmentData runs
 * Initialize once on first use, then asks the subclass for the next data, substituting an empty
 * 10.24-long segment when the subclass returns null.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine
{
    public abstract class RoadSegmentDataReposity : ScriptableObject
    {
        private const float emptyRoadSegmentLength = 10.24f;
        
        /// <summary>
        /// Set only by NextRoadSegmentData; a direct call to Initialize does not set it, so the
        /// first NextRoadSegmentData still runs Initialize.
        /// </summary>
        private bool isInitialized;

        public virtual void Initialize()
        {
        }

        public virtual void Release()
        {            
        }

        public RoadSegmentData NextRoadSegmentData()
        {
            if (!isInitialized)
            {
                Initialize();
                isInitialized = true;
            }
            return GetNextRoadSegmentData();
        }

        private RoadSegmentData GetNextRoadSegmentData()
        {
            RoadSegmentData data = OnNextRoadSegmentData();
            if (data == null)
            {
                // A new empty instance each time, so callers always get non-null data.
                return RoadSegmentData.GetEmpty(emptyRoadSegmentLength);
            }
            return data;
        }

        protected abstract RoadSegmentData OnNextRoadSegmentData();

    }
}
