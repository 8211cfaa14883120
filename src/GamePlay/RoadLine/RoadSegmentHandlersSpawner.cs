/*
 * Lays RoadSegmentHandlers end to end ahead of the player. Each one is built from the next data in
 * RoadSegmentDataReposity at the running nextPositionX, and that position then moves forward by
 * the handler's Length. Each Update destroys at most the first handler once the second one starts
 * behind the culling line. It then fills the road up to endDistanceOffsetX past the player, unless
 * paused or the last handler's data contains a pet summoner. Handlers are removed through
 * DestroyRoadSegmentHandler, so their active elements are put to sleep first.
 */
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.GamePlay.RoadLine {

public class RoadSegmentHandlersSpawner : RoadSegmentsSpawner {

  List<RoadSegmentHandler> spawnedSegments = new List<RoadSegmentHandler>();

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
    // The second handler's start is the first one's end, so the first handler goes only once it
    // lies fully behind the culling line.
    bool firstSegmentOutOfPlayerView = spawnedSegments[1].RoadSegmentPosition.x <
      playerTransform.position.x + cullingPositionOffsetX;
    if (firstSegmentOutOfPlayerView) {
      DestroySegment(0);
    }
  }

  void DestroySegment(int indexInlist) {
    RoadSegmentHandler segment = spawnedSegments[indexInlist];
    segment.DestroyRoadSegmentHandler();
    spawnedSegments.RemoveAt(indexInlist);
  }

  void FillTheRoad() {
    // With the player at 0, an end offset of 20, next at 10 and handlers of length 15, one handler
    // is created, next becomes 25, and the loop ends.
    while (ShouldSpawnNewSegment()) {
      SpawnNewSegment();
    }
  }

  bool ShouldSpawnNewSegment() {
    return playerTransform.position.x + endDistanceOffsetX > nextPositionX;
  }

  void SpawnNewSegment() {
    RoadSegmentData newSegmentData
      = RoadSegmentDataReposity.NextRoadSegmentData();
    Vector2 spawnPosition = new Vector2(nextPositionX, positionY);
    RoadSegmentHandler newSegment = RoadSegmentHandler.CreateRoadSegmentHandler(
      newSegmentData, spawnPosition, RoadElementsPool);

    spawnedSegments.Add(newSegment);
    // Must come after the Add, because it reads the length of the last handler in the list.
    CalculateNextPositionX();
    // While true, Update adds no handlers; only ClearAllSegments resets it.
    lastRoadSegmentHasPetSummoner = newSegment.ContainPetSummoner;
  }

  void CalculateNextPositionX() {
    RoadSegmentHandler lastSegment = spawnedSegments[spawnedSegments.Count - 1];
    nextPositionX += lastSegment.Length;
  }

  void ClearAllSegments() {
    while (spawnedSegments.Count > 0) {
      // Removes from the end, so no RemoveAt has to shift the remaining entries.
      DestroySegment(spawnedSegments.Count - 1);
    }

    lastRoadSegmentHasPetSummoner = false;
  }

  public override void PauseSpawning() {
    PauseFlag = true;
  }

  public override void ResumeSpawning() {
    // Only re-anchors when paused, so an unpaired resume does not move nextPositionX.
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
