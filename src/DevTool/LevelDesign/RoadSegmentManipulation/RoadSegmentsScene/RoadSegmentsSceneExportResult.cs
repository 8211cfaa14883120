/*
 * Reports a scene export outcome: whether it succeeded, the scene's name and an integer level.
 */
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene{
    public class RoadSegmentsSceneExportResult{
        #region Properties
        public bool Successful{ get; set; }

        public string SceneName{ get; set; }
        public int Level{ get; set; }
        #endregion
    }
}
