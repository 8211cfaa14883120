using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Sections.Tutorial;
using GALDETRO.GamePlay.RoadLine.RoadSegmentProcess;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation {
	public class EndlessModeRoadSegmentsGroupsExporter: MonoBehaviour {
	}
}
