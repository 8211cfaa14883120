/*
 * Supplies road segments cloned from scenes and tries to keep at least minRoadSegments queued.
 * Initialize generates the group's route and clones its first scene at once. Later scenes on the
 * route are requested asynchronously one at a time, and once the route is used up every request
 * asks for an extreme scene. Segments are served first in, first out, and each serve or finished
 * load checks the buffer again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.RoadLine.RoadSegmentsScene;
using GALDETRO.CloneAsync;
using GALDETRO.GamePlay.CloneRoadSegment;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity.RoadSegmentsScene {

public class EndlessRoadSegmentsScene : RoadSegmentsReposity {

  [SerializeField, Space]
  RoadSegmentsSceneGroup roadSegmentsSceneGroup;
  
  [SerializeField, Space]
  int minRoadSegments = 10;
  [SerializeField]
  int numberOfExtremeRoadSegments = 2;

  string[] allScenesNames;
  List<RoadSegment> roadSegments = new List<RoadSegment>();

  int[] endlessBeforeExtremeRoute;
  /// <summary>
  /// Starts at 1 because route entry 0 is cloned immediately in Initialize.
  /// </summary>
  int currentBeforExtremeRouteIndex = 1;
  bool extremeLevelFlag;

  protected override void Initialize() {
    instantiateOutput = false;
    allScenesNames = roadSegmentsSceneGroup.AllSceneNames;
    roadSegmentsSceneGroup.GenerateEndlessBeforeExtremeRoute();
    endlessBeforeExtremeRoute = roadSegmentsSceneGroup.EndlessBeforeExtremeRoute;

    roadSegments.AddRange(
      CloneRoadSegmentLoader.Current.CloneRoadSegmentsSceneImmediately(
        allScenesNames[endlessBeforeExtremeRoute[0]]));
    // A one-entry route is used up by the clone above.
    extremeLevelFlag = currentBeforExtremeRouteIndex == endlessBeforeExtremeRoute.Length;

    LoadNextIfConditionMet();
  }

  void LoadNextIfConditionMet() {
    // Issues at most one request per call, and the count only rises when a callback adds results,
    // so several requests can be pending while the count is still low.
    if (roadSegments.Count < minRoadSegments) {
      LoadNext();
    }
  }

  void LoadNext() {
    if (extremeLevelFlag) {
      CloneRoadSegmentLoader.Current.AddClonningRoadSegmentsSceneRequest(
        roadSegmentsSceneGroup.GetExtremeSceneName(numberOfExtremeRoadSegments),
        OnFinishLoadingRoadSegmentsScene);
      return;
    }
    string sceneName = allScenesNames[endlessBeforeExtremeRoute[currentBeforExtremeRouteIndex]];
    CloneRoadSegmentLoader.Current.AddClonningRoadSegmentsSceneRequest(
      sceneName, OnFinishLoadingRoadSegmentsScene);

    currentBeforExtremeRouteIndex++;
    if (currentBeforExtremeRouteIndex == endlessBeforeExtremeRoute.Length) {
      extremeLevelFlag = true;
    }
  }

  protected override RoadSegment OnNextRoadSegment() {
    if (roadSegments.Count == 0) {
      // Returns null while the buffer is empty, for example before pending loads finish.
      return null;
    }
    RoadSegment nextRoadSegment = roadSegments[0];
    roadSegments.RemoveAt(0);
    LoadNextIfConditionMet();
    return nextRoadSegment;
  }

  /// <summary>
  /// Cancels pending clone requests and deactivates the clone worker's GameObject.
  /// </summary>
  public void OnEndGame() {
    CloneRoadSegmentLoader.Current.CancelAllCurrentRequests();
    CloneAsyncGlobal.Current.gameObject.SetActive(false);
  }

  void OnFinishLoadingRoadSegmentsScene(RoadSegment[] result) {
    roadSegments.AddRange(result);
    LoadNextIfConditionMet();
  }
  
}
}
