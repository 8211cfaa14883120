/*
 * Declares a MonoBehaviour that has no fields or methods of its own.
 */
using UnityEngine;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation {
	public class EndlessModeRoadSegmentsGroupsExporter: MonoBehaviour {
	}
}
