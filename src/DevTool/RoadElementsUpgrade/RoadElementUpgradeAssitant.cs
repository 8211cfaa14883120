/*
 * Base for the per-element converters. GetRoadElementDesign clones the prototype under a segment
 * design and then calls the ProcessRoadElementDesign hook. Subclasses usually start that hook with
 * ApplyTransform, which copies position, rotation and scale from this object and shifts the result
 * left by the x correction. Gizmos show this object's anchor line and the size of the correction
 * in the Scene view.
 */
using UnityEngine;
using System;

using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
    /// <summary>
    /// Help convert story element prefab to road element prefab with special data processing.
    /// </summary>
    
    public abstract class RoadElementUpgradeAssitant : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField] private RoadElementDesign roadElementDesignPrototype;
        /// <summary>
        /// Leftward offset in this object's local units; ApplyXCorrection multiplies it by this
        /// object's local x scale.
        /// </summary>
        [Range (0, 10), SerializeField] private float xCorrection;

        #endregion

        #region Public methods

        /// <summary>
        /// The clone is parented before processing. Because of that, the localPosition copied in
        /// ApplyTransform is interpreted relative to the segment design.
        /// </summary>
        public RoadElementDesign GetRoadElementDesign(GALDETRO.GamePlay.RoadLine.RoadSegmentDesign roadSegmentDesign)
        {
            var roadElementDesign = InstantiateRoadElementDesign();
            roadElementDesign.transform.parent = roadSegmentDesign.transform;

            ProcessRoadElementDesign(roadElementDesign);

            return roadElementDesign;
        }

        #endregion

        #region Private methods

        private RoadElementDesign InstantiateRoadElementDesign()
        {
            return Instantiate(roadElementDesignPrototype);
        }

        protected virtual void ProcessRoadElementDesign(RoadElementDesign roadElementDesign){}

        /// <summary>
        /// The flags let a subclass skip parts of the copy. Position is copied as a local position,
        /// rotation as a world rotation, and scale as a local scale.
        /// </summary>
        protected void ApplyTransform(RoadElementDesign roadElementDesign, bool applyPosition = true, bool applyRotation = true, bool applyScale = true)
        {
            if (applyPosition)
            {
                roadElementDesign.transform.localPosition = this.transform.localPosition;
                // Runs after localPosition is set, because the correction is subtracted from the
                // resulting world position.
                ApplyXCorrection(roadElementDesign);
            }
            if (applyRotation)
            {
                roadElementDesign.transform.rotation = this.transform.rotation;
            }
            if (applyScale)
            {
                roadElementDesign.transform.localScale = this.transform.localScale;
            }
        }

        private void ApplyXCorrection(RoadElementDesign roadElementDesign)
        {
            var position = roadElementDesign.transform.position;
            // The shift uses this object's localScale.x, not the clone's scale, so it applies even
            // when applyScale is false. For example, a correction of 2 with a local x scale of 0.5
            // moves the clone 1 unit left.
            position.x -= (GetXCorrection() * this.transform.localScale.x);
            roadElementDesign.transform.position = position;
        }

        /// <summary>
        /// Subclasses can override this to derive the offset from other data instead of the
        /// Inspector value.
        /// </summary>
        protected virtual float GetXCorrection()
        {
            return xCorrection;
        }

        #endregion

        #region Unity callbacks
        
        /// <summary>
        /// The editor calls this when the component is added or reset. It only logs an error when
        /// the GameObject has no DesignElement; the component stays attached.
        /// </summary>
        public virtual void Reset ()
        {
            if ( GetComponent<GALDETRO.DevTool.LevelDesign.DesignElement>() == null )
            {
                Debug.LogError ("Added RoadElementUpgradeAssitant to an invalid object.");
                return;
            }
        }

        public void OnDrawGizmosSelected()
        {
            GizmosDrawBorderLine ();
            GizmosDrawXCorrection ();
        }

        public void GizmosDrawBorderLine()
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine (transform.position + Vector3.up * 0.5f, transform.position + Vector3.down * 0.5f);
        }

        /// <summary>
        /// Draws from the xCorrection field scaled by the world (lossy) scale. An override of
        /// GetXCorrection does not change this line.
        /// </summary>
        void GizmosDrawXCorrection ()
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine (transform.position + Vector3.left * xCorrection * transform.lossyScale.x, transform.position);
        }
        #endregion
    }
}
