/*
 * Keeps a run of road segments laid end to end ahead of the player along x. Each segment is taken
 * from the reposity, placed at the running nextPositionX on the road's y, and then moves that
 * position forward by the segment's length. Each Update first destroys at most one segment behind
 * the player. It then spawns segments until the road reaches endDistanceOffsetX past the player,
 * unless spawning is paused or the last segment carries a pet summoner. Resume and clear both
 * re-anchor nextPositionX to startPositionOffsetX ahead of the player's current x.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine {

public class LegacyRoadSegmentsSpawner : RoadSegmentsSpawner {

  List<RoadSegment> spawnedSegments = new List<RoadSegment>();

  float positionY;
  float nextPositionX;
  bool lastRoadSegmentHasPetSummoner;
  bool pauseFlag;

  bool PauseFlag {
    get { return pauseFlag; }
    set { pauseFlag = value; }
  }

  void Start() {
    CalculateInitialPosition();
    FillTheRoad();
  }

  void CalculateInitialPosition() {
    positionY = roadLineController.PositionY;
    nextPositionX = playerTransform.position.x + startPositionOffsetX;
  }

  void Update() {
    CullFirstSegmentInList();
    if (!PauseFlag && !lastRoadSegmentHasPetSummoner) {
      FillTheRoad();
    }
  }

  void CullFirstSegmentInList() {
    if (spawnedSegments.Count <= 1) {
      return;
    } 
    // The second segment's start is the first one's end, so the first segment is removed only once
    // it lies wholly behind the culling line. With the default offset of -30 and the player at x
    // 100, it goes when segment 1 starts below 70.
    bool firstSegmentOutOfPlayerView = spawnedSegments[1].transform.position.x <
      playerTransform.position.x + cullingPositionOffsetX;
    if (firstSegmentOutOfPlayerView) {
      DestroySegment(0);
    }
  }

  void DestroySegment(int indexInlist) {
    RoadSegment segment = spawnedSegments[indexInlist];
    Destroy(segment.gameObject);
    spawnedSegments.RemoveAt(indexInlist);
  }

  void FillTheRoad() {
    // Fills any gap within a single frame, since each spawn advances nextPositionX. For example,
    // with the player at 0, an end offset of 20, next at 10 and segments of length 15, one segment
    // spawns, next becomes 25, and the loop stops.
    while (ShouldSpawnNewSegment()) {
      SpawnNewSegment();
    }
  }

  bool ShouldSpawnNewSegment() {
    return playerTransform.position.x + endDistanceOffsetX > nextPositionX;
  }

  void SpawnNewSegment() {
    RoadSegment newSegment = Reposity.NextRoadSegment();
    PlaceNewSegment(newSegment);
    spawnedSegments.Add(newSegment);
    newSegment.Activate();
    // Must follow the Add, because it reads the length of the last list entry.
    CalculateNextPositionX();
    // Once true, Update stops filling until ClearAllSegments resets it.
    lastRoadSegmentHasPetSummoner = newSegment.ContainPetSummoner;
  }

  void PlaceNewSegment(RoadSegment newSegment) {
    newSegment.transform.position = new Vector3(nextPositionX, positionY, 0);
  }

  void CalculateNextPositionX() {
    RoadSegment lastSegment = spawnedSegments[spawnedSegments.Count - 1];
    nextPositionX += lastSegment.SegmentLength;
  }

  void ClearAllSegments() {
    while (spawnedSegments.Count > 0) {
      DestroySegment(spawnedSegments.Count - 1);
    }
    lastRoadSegmentHasPetSummoner = false;
  }

  public override void PauseSpawning() {
    PauseFlag = true;
  }

  public override void ResumeSpawning() {
    // Re-anchors only when actually paused, so a resume without a pause leaves nextPositionX where
    // it was.
    if (!PauseFlag) {
      return;
    }
    CalculateInitialPosition();
    PauseFlag = false;
  }

  public override void ClearAllSegmentsAndResetPosition() {
    ClearAllSegments();
    CalculateInitialPosition();
  }

}
}
