namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation {
    /// <summary>
    /// A road element part that can tidy its own settings at design time.
    /// </summary>
    public interface IRoadElementOptimizer {
        void Optimize();
    }
}
