/*
 * Declares a memberless component that Unity requires to share its GameObject with a RoadSegment.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation {
    [RequireComponent(typeof(RoadSegment))]
	public class RoadSegmentOptimizer: MonoBehaviour {
	}
}
