using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsReposity {
/// <summary>
/// The prefab-era source of road segments. Subclasses pick the next segment; the answer is copied
/// unless instantiateOutput is cleared, so prefabs stay untouched.
/// </summary>
public abstract class RoadSegmentsReposity : MonoBehaviour {

  protected bool instantiateOutput = true;

  bool initialized;

  /// <summary>
  /// Initializes on first use. A null answer gives a copy of the empty segment.
  /// </summary>
  public RoadSegment NextRoadSegment() {
    if (!initialized) {
      initialized = true;
      Initialize();
    }
    RoadSegment roadSegment = OnNextRoadSegment();
    if (roadSegment == null) {
      return Instantiate(RoadSegment.GetEmptyRoadSegment(10.24f));
    }
    if (instantiateOutput) {
      return Instantiate(roadSegment);
    }
    return roadSegment;
  }

  protected abstract void Initialize();

  protected abstract RoadSegment OnNextRoadSegment();
}
}
