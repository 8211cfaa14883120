/*
 * Base class for road-segment editing components that gives them the RoadSegmentsManager on their
 * own GameObject; RequireComponent makes the editor add one.
 */
using UnityEngine;
using GALDETRO.Helper;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation{
    [RequireComponent(typeof(RoadSegmentsManager))]
    public abstract class RoadSegmentsManipulator : MonoBehaviour{
        private RoadSegmentsManager roadSegmentsManager;

        protected RoadSegmentsManager RoadSegmentsManager{
            get{
                // Looked up on first use and cached; the lookup repeats only while no manager is
                // found.
                if (roadSegmentsManager == null){
                    roadSegmentsManager = GetComponent<RoadSegmentsManager>();
                }

                return roadSegmentsManager;
            }
        }
    }
}
