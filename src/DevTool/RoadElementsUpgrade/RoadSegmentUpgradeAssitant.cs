/*
 * Rebuilds a road segment design from an existing road segment through an editor context-menu
 * command. It first deletes every child of this object, then copies the segment length, then lets
 * each element converter found under the original segment create its design as a child of the
 * segment design.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
    using GALDETRO.GamePlay.RoadLine;
    using GALDETRO.GamePlay.RoadLine.Elements;

    [RequireComponent(typeof(RoadSegmentDesign))]
    public class RoadSegmentUpgradeAssitant : MonoBehaviour 
    {
        #region Inspector fields

        [SerializeField] private RoadSegment originalRoadSegment;
        [SerializeField] private RoadSegmentDesign roadSegmentDesign;

        #endregion

        #region Public methods

        [ContextMenu ("UpgradeNow")]
        public void UpgradeNow ()
        {
            // Clearing first stops repeated upgrades from piling up duplicate elements.
            CleanCurrentChildren();
            CloneRoadSegmentProperties();

            // Passing true includes converters on inactive objects. The returned designs are not
            // used here, because each call parents its own clone.
            foreach (var roadElementUpgradeAssitant in originalRoadSegment.GetComponentsInChildren<RoadElementUpgradeAssitant>(true))
            {
                roadElementUpgradeAssitant.GetRoadElementDesign(roadSegmentDesign);
            }
        }

        #endregion

        #region Private methods

        void CloneRoadSegmentProperties ()
        {
            roadSegmentDesign.Length = originalRoadSegment.SegmentLength;
        }

        void CleanCurrentChildren()
        {
            var children = new List<Transform>();
            // The children are collected before any are destroyed, because destroying while
            // indexing by GetChild would shift the remaining indices and skip children.
            for (int i = 0; i < transform.childCount; ++i)
            {
                children.Add(transform.GetChild(i));
            }

            foreach (var child in children)
            {
                // DestroyImmediate removes the object right away, which edit-mode code needs
                // because no frame runs to finish a deferred Destroy.
                GameObject.DestroyImmediate(child.gameObject);
            }
        }

        void Reset ()
        {
            roadSegmentDesign = GetComponent<RoadSegmentDesign> ();
        }

        #endregion
    }
}
