using UnityEngine;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.RoadSegmentProcess;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine.Sections.Tutorial;
using GALDETRO.Logging;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene{
    /// <summary>
    /// Adds nothing to RoadSegmentsManipulator in this file.
    /// </summary>
    public class RoadSegmentsSceneExporter : RoadSegmentsManipulator{
    }
}
