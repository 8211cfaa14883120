/*
 * Picks one RoadSegmentsReposity for the current game mode in Awake, activates its GameObject and
 * assigns it to the RoadSegmentsSpawner on the same object. If destroyOthers is set, it then
 * destroys the GameObjects of the reposities that mode does not use. Story mode indexes
 * storyReposities by the current story id and keeps only that entry alive. Both steps switch on
 * the same mode, and any mode neither switch covers throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.RoadLine.SegmentsReposity;

namespace GALDETRO.GamePlay.RoadLine {

/// <summary>
/// Guarantees that GetComponent&lt;RoadSegmentsSpawner&gt; in SetRoadSegmentReposity finds a
/// spawner.
/// </summary>
[RequireComponent(typeof(RoadSegmentsSpawner))]
public class RoadSegmentRepositySetter : MonoBehaviour {

  [SerializeField, Space]
  RoadSegmentsReposity tutorialReposity = null;

  [SerializeField, Space]
  RoadSegmentsReposity endlessReposity = null;

  [SerializeField, Space]
  RoadSegmentsReposity testReposity = null;

  [SerializeField, Space]
  List<RoadSegmentsReposity> storyReposities = new List<RoadSegmentsReposity>();

  /// <summary>
  /// When false, the unused reposities remain in the scene; only the chosen one is activated and
  /// assigned.
  /// </summary>
  [SerializeField, Space]
  bool destroyOthers = true;

  public RoadSegmentsReposity EndlessReposity { get { return endlessReposity; } }

  void Awake() {
    // Done in Awake so the spawner already has its reposity when its Start fills the road.
    SetRoadSegmentReposity();
    if (destroyOthers) {
      DestroyUnsedReposity();
    }
  }

  void SetRoadSegmentReposity() {
    RoadSegmentsReposity roadSegmentsReposity = GetRoadSegmentsReposity();
    roadSegmentsReposity.gameObject.SetActive(true);
    GetComponent<RoadSegmentsSpawner>().Reposity = roadSegmentsReposity;
  }

  RoadSegmentsReposity GetRoadSegmentsReposity() {
    RoadSegmentsReposity reposity;
    switch (GameSetting.CurrentSetting.GameMode) {
    case GameMode.Tutorial:
      reposity = tutorialReposity;
      break;
    case GameMode.Story:
      reposity = GetStoryModeRoadSegmentsReposity();
      break;
    case GameMode.Endless:
      reposity = EndlessReposity;
      break;
    case GameMode.Test:
      reposity = testReposity;
      break;
    default:
      throw new Exception("RoadSegmentRepositySetter does not cover all GameMode.");
    }
    return reposity;
  }

  RoadSegmentsReposity GetStoryModeRoadSegmentsReposity() {
    int storyId = GameSetting.CurrentSetting.StoryId;
    // The story id is used directly as a list index, so it must lie in 0 to Count - 1.
    return storyReposities[storyId];
  }

  void DestroyUnsedReposity() {
    switch (GameSetting.CurrentSetting.GameMode) {
    case GameMode.Tutorial:
      Destroy(testReposity.gameObject);
      Destroy(EndlessReposity.gameObject);
      DestroyAllStoryReposities();
      break;
    case GameMode.Story:
      Destroy(testReposity.gameObject);
      Destroy(EndlessReposity.gameObject);
      Destroy(tutorialReposity.gameObject);
      // Keeps the entry at StoryId, the same one GetStoryModeRoadSegmentsReposity chose.
      DestroyAllStoryRepositiesExcept(GameSetting.CurrentSetting.StoryId);
      break;
    // Endless keeps only its own reposity, and every story reposity is destroyed.
    case GameMode.Endless:
      Destroy(testReposity.gameObject);
      Destroy(tutorialReposity.gameObject);
      DestroyAllStoryReposities();
      break;
    case GameMode.Test:
      Destroy(tutorialReposity.gameObject);
      Destroy(EndlessReposity.gameObject);
      DestroyAllStoryReposities();
      break;
    default:
      throw new Exception("RoadSegmentRepositySetter does not cover all GameMode.");
    }
  }

  void DestroyAllStoryReposities() {
    foreach (var reposity in storyReposities) {
      Destroy(reposity.gameObject);
    }
  }

  void DestroyAllStoryRepositiesExcept(int exceptionId) {
    for (int i = 0; i < storyReposities.Count; i++) {
      if (i != exceptionId) {
        Destroy(storyReposities[i].gameObject); 
      }
    }
  }
}
}
