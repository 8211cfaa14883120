/*
 * Declares a manipulator subclass that adds nothing to the inherited manager lookup.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene{
    public class RoadSegmentsSceneExporter : RoadSegmentsManipulator{
    }
}
