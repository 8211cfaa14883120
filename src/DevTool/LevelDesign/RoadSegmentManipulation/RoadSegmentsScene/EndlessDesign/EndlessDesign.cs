/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene.EndlessDesign{
	public class EndlessDesign:MonoBehaviour{
	}
}
