/*
 * Each call returns a uniformly random segment from one configured group, and repeats are
 * possible; the list is taken from the group in Initialize.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity {
public class RandomRoadSegments : RoadSegmentsReposity {

  [SerializeField]
  RoadSegmentsGroup roadSegmentsGroup;

  List<RoadSegment> roadSegments = new List<RoadSegment>();

  protected override void Initialize() {
    roadSegments = roadSegmentsGroup.RoadSegments;
    CheckRoadSegments();
  }

  void CheckRoadSegments() {
  }

  protected override RoadSegment OnNextRoadSegment() {
    // The integer overload excludes the maximum, so every index from 0 to Count - 1 can be drawn.
    int nextIndex = UnityEngine.Random.Range(0, roadSegments.Count);
    return roadSegments[nextIndex];
  }
}
}
