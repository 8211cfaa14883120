/*
 * An asset holding a list of road segments and a level from 0 to 10, which EndlessRoadSegments
 * uses to sort groups into successive levels.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine {

[CreateAssetMenu]
public class RoadSegmentsGroup : ScriptableObject {

  [Range(0, 10)]
  [SerializeField]
  int level;

  [Space]
  [SerializeField]
  List<RoadSegment> roadSegments = new List<RoadSegment>();

  public int Level {
    get { return level; }
    set { level = value; }
  }

  public List<RoadSegment> RoadSegments {
    get { return roadSegments; }
    set { roadSegments = value; }
  }

}
}
