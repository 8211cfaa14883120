/*
 * Serves road segments from level-tagged groups, first in a set progression and then at random.
 * Initialize buckets group indices by level, dropping empty levels, shuffles the groups inside
 * each level, and points the cursors at the first segment of the first group of the lowest level.
 * The normal path plays every segment of a group in order, then the next group in the level, then
 * the next level. Once the levels run out, each call picks a random level from
 * normalizedFirstExtremeLevel upward, then a random group and a random segment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.Helper;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity {
public class EndlessRoadSegments : RoadSegmentsReposity {

  [SerializeField]
  int firstExtremeLevel;

  [SerializeField, Space]
  List<RoadSegmentsGroup> roadSegmentsGroups
    = new List<RoadSegmentsGroup>();

  /// <summary>
  /// Each inner list holds indices into RoadSegmentsGroups for one used level, in ascending level
  /// order.
  /// </summary>
  List<List<int>> groupsByLevel = new List<List<int>>();

  int currentGroupId;
  int currentSegmentId;
  int currentLevel;
  int currentGroupIdByLevel;
  /// <summary>
  /// Index into groupsByLevel from which random selection draws its levels.
  /// </summary>
  int normalizedFirstExtremeLevel;
  bool useExtremeLevelsFlag;

  public List<RoadSegmentsGroup> RoadSegmentsGroups {
    get { return roadSegmentsGroups; }
    set { roadSegmentsGroups = value; }
  }

  protected override void Initialize() {
    CheckRoadSegmentsGroups();
    BuildSegmentsGroupsByLevel();
    ShuffleGroupsInEachLevel();
    LocateFirstIds();
  }

  void CheckRoadSegmentsGroups() {
  }

  void BuildSegmentsGroupsByLevel() {
    Dictionary<int, List<int>> levelDictionary = new Dictionary<int, List<int>>();
    for (int i = 0; i < RoadSegmentsGroups.Count; i++) {
      AddRoadSegmentsGroupToDictionary(levelDictionary, i);
    }
    LevelDictionaryToNormalizedLevelList(levelDictionary);
  }

  void AddRoadSegmentsGroupToDictionary(Dictionary<int, List<int>> levelDictionary, int id) {
    RoadSegmentsGroup group = RoadSegmentsGroups[id];
    int level = group.Level;
    if (levelDictionary.ContainsKey(level)) {
      levelDictionary[level].Add(id);
    } else {
      levelDictionary.Add(level, new List<int>() { id });
    }
  }

  /// <summary>
  /// Maps sparse level values to dense indices. For example, levels {0,3,7} become indices 0,1,2.
  /// If firstExtremeLevel is 5 and unused, the index is set to the last level at or below it, or
  /// to 0 when no level is.
  /// </summary>
  void LevelDictionaryToNormalizedLevelList(Dictionary<int, List<int>> levelDictionary) {
    int counted = 0;
    int currentLevel = 0;
    groupsByLevel = new List<List<int>>();
    // Runs until every used level is added and firstExtremeLevel has been visited, whichever comes
    // later. For levels {0,3} and firstExtremeLevel 6, it visits 0 through 6 and sets the index to
    // 1.
    while (counted < levelDictionary.Count || currentLevel <= firstExtremeLevel) {
      if (levelDictionary.ContainsKey(currentLevel)) {
        groupsByLevel.Add(levelDictionary[currentLevel]);
        counted++;
      }
      if (currentLevel == firstExtremeLevel) {
        normalizedFirstExtremeLevel = Math.Max(groupsByLevel.Count - 1, 0);
      }
      currentLevel++;
    }
  }

  void ShuffleGroupsInEachLevel() {
    foreach (List<int> groups in groupsByLevel) {
      ListShuffler.Shuffle(groups);
    }
  }

  void LocateFirstIds() {
    currentSegmentId = 0;
    currentLevel = 0;
    currentGroupIdByLevel = 0;
    // Indexes level 0 and group 0 directly, so at least one group must exist.
    currentGroupId = groupsByLevel[currentLevel][currentGroupIdByLevel];
  }

  protected override RoadSegment OnNextRoadSegment() {
    return GetNextRoadSegment();
  }

  RoadSegment GetNextRoadSegment() {
    RoadSegment roadSegment;
    if (useExtremeLevelsFlag) {
      roadSegment = GetNextExtremeRoadSegment();
    } else {
      roadSegment = GetNextRoadSegmentNormal();
    }
    return roadSegment;
  }

  RoadSegment GetNextRoadSegmentNormal() {
    // Reads the segment before advancing, so the cursors always point at the next segment to
    // serve.
    RoadSegment roadSegment
      = RoadSegmentsGroups[currentGroupId].RoadSegments[currentSegmentId];
    NextIds();
    return roadSegment;
  }

  void NextIds() {
    NextRoadSegmentId();
    // A wrap to 0 marks the group as finished. In a group of 3, segments 0, 1 and 2 are served,
    // then the next group is selected.
    if (currentSegmentId == 0) {
      NextGroupId();
    }
  }

  void NextRoadSegmentId() {
    currentSegmentId++;
    if (currentSegmentId == RoadSegmentsGroups[currentGroupId].RoadSegments.Count) {
      currentSegmentId = 0;
    }
  }

  void NextGroupId() {
    NextGroupIdByLevel();
    if (currentGroupIdByLevel == 0) {
      NextLevel();
    }
    // Skipped once the levels are used up, because currentLevel then equals groupsByLevel.Count
    // and indexing with it would fail.
    if (!useExtremeLevelsFlag) {
      currentGroupId = groupsByLevel[currentLevel][currentGroupIdByLevel];
    }
  }

  void NextGroupIdByLevel() {
    currentGroupIdByLevel++;
    if (currentGroupIdByLevel == groupsByLevel[currentLevel].Count) {
      currentGroupIdByLevel = 0;
    }
  }

  void NextLevel() {
    currentLevel++;
    if (currentLevel == groupsByLevel.Count) {
      useExtremeLevelsFlag = true;
    }
  }

  RoadSegment GetNextExtremeRoadSegment() {
    // Integer Random.Range excludes its maximum, so with 3 levels and a first extreme index of 1,
    // the level is 1 or 2.
    int level = UnityEngine.Random.Range(normalizedFirstExtremeLevel, groupsByLevel.Count);
    int id = UnityEngine.Random.Range(0, groupsByLevel[level].Count);
    int groupId = groupsByLevel[level][id];
    int segmentId = UnityEngine.Random.Range(0, RoadSegmentsGroups[groupId].RoadSegments.Count);
    return RoadSegmentsGroups[groupId].RoadSegments[segmentId];
  }

}
}
