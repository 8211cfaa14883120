/*
 * Declares a manipulator subclass that adds nothing to the inherited manager lookup.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation {
    public class RoadSegmentsHorizontalAlignment : RoadSegmentsManipulator {
    }
}
