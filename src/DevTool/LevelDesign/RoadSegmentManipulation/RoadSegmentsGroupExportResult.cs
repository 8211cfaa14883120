/*
 * Reports the outcome of a group export: a success flag and the RoadSegmentsGroup prefab it refers
 * to.
 */
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation{
    public class RoadSegmentsGroupExportResult{
        #region Properties
        public bool Successful{ get; set; }

        public RoadSegmentsGroup RoadSegmentsGroupPrefab{ get; set; }
        #endregion
    }
}
