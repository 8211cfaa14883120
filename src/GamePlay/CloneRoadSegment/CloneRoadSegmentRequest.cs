/*
 * Names the scene to clone and the callback that receives its copies.
 */
using GALDETRO.GamePlay.RoadLine;
using System;
using UnityEngine;

namespace GALDETRO.GamePlay.CloneRoadSegment {
    public class CloneRoadSegmentRequest {
        public string sceneName;
        public Action<RoadSegment[]> finishCallback;
    }
}
