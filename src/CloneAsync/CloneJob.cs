/*
 * Carries a source road segment, its finished clone, and the completion callback.
 */
using System;
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.CloneAsync{
public class CloneJob {
    public RoadSegment sourceRoadSegment;
    public RoadSegment targetRoadSegment;
    public Action<CloneJob> finishCallback;
}}
