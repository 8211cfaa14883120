/*
 * Abstract base for the road spawners. It holds the Inspector references they share: the player
 * transform, the road line controller, the segment sources and the element pool. It also holds the
 * x offsets from the player that set where spawning starts, how far ahead the road is filled, and
 * where segments are culled.
 */
using GALDETRO.GamePlay.RoadLine.SegmentsReposity;
using System;
using UnityEngine;

using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.GamePlay.RoadLine {
public abstract class RoadSegmentsSpawner : MonoBehaviour {
  [Obsolete]
  [SerializeField]
  RoadSegmentsReposity reposity;
  [SerializeField]
  RoadSegmentDataReposity roadSegmentDataReposity;
  [SerializeField]
  RoadElementsPool roadElementsPool;

  [SerializeField, Space]
  protected Transform playerTransform;
  [SerializeField, Space]
  protected RoadLineController roadLineController;

  public RoadSegmentDataReposity RoadSegmentDataReposity {
    get { return roadSegmentDataReposity; }
    set { roadSegmentDataReposity = value; }
  }

  [Obsolete]
  public RoadSegmentsReposity Reposity {
    get { return reposity; }
    set { reposity = value; }
  }

  protected RoadElementsPool RoadElementsPool {
    get { return roadElementsPool; }
    set { roadElementsPool = value; }
  }

  /// <summary>
  /// Negative, so by default segments are culled 30 units behind the player.
  /// </summary>
  [SerializeField, Space]
  protected float cullingPositionOffsetX = -30;
  [SerializeField]
  protected float startPositionOffsetX = 10;
  [SerializeField]
  protected float endDistanceOffsetX = 20;

  public abstract void PauseSpawning();

  public abstract void ResumeSpawning();

  public abstract void ClearAllSegmentsAndResetPosition();

}
}
