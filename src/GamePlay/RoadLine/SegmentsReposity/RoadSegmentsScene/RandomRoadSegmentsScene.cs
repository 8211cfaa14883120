/*
 * Clones every scene of the group up front into one pool and serves segments from it at random,
 * removing each one served. Each serve, and an empty start, queues an asynchronous clone of a
 * random scene, whose segments join the pool when it finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.RoadLine.RoadSegmentsScene;
using GALDETRO.CloneAsync;
using GALDETRO.GamePlay.CloneRoadSegment;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity.RoadSegmentsScene {
public class RandomRoadSegmentsScene : RoadSegmentsReposity {

  [SerializeField, Space]
  RoadSegmentsSceneGroup roadSegmentsSceneGroup;

  List<RoadSegment> roadSegments = new List<RoadSegment>();

  protected override void Initialize() {
    instantiateOutput = false;
    RoadSegmentSceneLoader loader = RoadSegmentSceneLoader.Current;
    for (int i = 0; i < roadSegmentsSceneGroup.AllSceneNames.Length; i++) {
      roadSegments.AddRange(CloneRoadSegmentLoader.Current.CloneRoadSegmentsSceneImmediately(
        roadSegmentsSceneGroup.AllSceneNames[i]));
    }
    // If the up-front clones yield nothing, one load is queued so later calls can get segments
    // once it completes; until then they return null.
    if (roadSegments.Count == 0) {
      LoadNext();
    }
  }

  protected override RoadSegment OnNextRoadSegment() {
    if (roadSegments.Count == 0) {
      return null;
    }
    RoadSegment nextSegment = roadSegments[UnityEngine.Random.Range(0, roadSegments.Count)];
    roadSegments.Remove(nextSegment);
    // Queues one random scene per served segment, so the pool is refilled as it is drained.
    LoadNext();
    return nextSegment;
  }

  void LoadNext() {
    string nextScene = roadSegmentsSceneGroup.AllSceneNames[UnityEngine.Random.Range(0,
      roadSegmentsSceneGroup.AllSceneNames.Length)];
    CloneRoadSegmentLoader.Current.AddClonningRoadSegmentsSceneRequest(nextScene,
      OnFinishClonningRoadSegmentsScene);
  }

  void OnFinishClonningRoadSegmentsScene(RoadSegment[] result) {
    roadSegments.AddRange(result);
  }
}
}
