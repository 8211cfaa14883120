using System.Collections.Generic;
using UnityEngine;

using GALDETRO.Helper;

namespace GALDETRO.GamePlay.RoadLine {

/// <summary>
/// The road segment scenes and their levels, side by side: levels[i] is the level of
/// allSceneNames[i].
/// </summary>
[CreateAssetMenu]
public class RoadSegmentsSceneGroup : ScriptableObject {

  [SerializeField]
  string[] allSceneNames = new string[0];

  [SerializeField]
  int[] levels = new int[0];

  int[] endlessBeforeExtremeRoute;

  public string[] AllSceneNames {
    get { return allSceneNames; }
  }

  /// <summary>
  /// Indices into AllSceneNames, filled by GenerateEndlessBeforeExtremeRoute.
  /// </summary>
  public int[] EndlessBeforeExtremeRoute {
    get { return endlessBeforeExtremeRoute; }
  }

  /// <summary>
  /// Every scene once, levels ascending, shuffled within a level.
  /// </summary>
  public void GenerateEndlessBeforeExtremeRoute() {
    SortedDictionary<int, List<int>> scenesByLevel = new SortedDictionary<int, List<int>>();
    for (int i = 0; i < allSceneNames.Length; i++) {
      if (!scenesByLevel.ContainsKey(levels[i])) {
        scenesByLevel.Add(levels[i], new List<int>());
      }
      scenesByLevel[levels[i]].Add(i);
    }
    List<int> route = new List<int>();
    foreach (List<int> scenes in scenesByLevel.Values) {
      ListShuffler.Shuffle(scenes);
      route.AddRange(scenes);
    }
    endlessBeforeExtremeRoute = route.ToArray();
  }

  /// <summary>
  /// One of the numberOfExtremeScenes highest-level scenes, or of all when there are fewer, picked
  /// at random.
  /// </summary>
  public string GetExtremeSceneName(int numberOfExtremeScenes) {
    List<int> scenes = new List<int>();
    for (int i = 0; i < allSceneNames.Length; i++) {
      scenes.Add(i);
    }
    scenes.Sort((a, b) => levels[b].CompareTo(levels[a]));
    return allSceneNames[scenes[Random.Range(0, Mathf.Min(numberOfExtremeScenes, scenes.Count))]];
  }

}
}
