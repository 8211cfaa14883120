/*
 * Cycles through the configured segments in order and starts over after the last one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity {
public class RepeatedRoadSegments : RoadSegmentsReposity {

  [SerializeField]
  List<RoadSegment> segments = new List<RoadSegment>();

  /// <summary>
  /// Starts at -1 so the first call moves to 0; with 3 segments the calls return 0, 1, 2, 0 and so
  /// on.
  /// </summary>
  int currentIndex = -1;

  protected override void Initialize() {
    ValidateSegments();
  }

  void ValidateSegments() {
  }

  protected override RoadSegment OnNextRoadSegment() {
    currentIndex++;
    if (currentIndex == segments.Count) {
      currentIndex = 0;
    }
    RoadSegment roadSegment = segments[currentIndex];
    return roadSegment;
  }
}
}
