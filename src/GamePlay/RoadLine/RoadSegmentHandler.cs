/*
 * Spawns and retires the elements of one road segment from its data, using areal activation by x
 * position. The static factory creates a GameObject with this component and initializes it. After
 * that, each Update first sleeps active elements that should deactivate, then spawns pending
 * elements walking the data array backwards. lastUnspawnedElementIndex is the cursor between the
 * two: entries above it are spawned, and -1 means all are out. DestroyRoadSegmentHandler sleeps
 * every active element before destroying the object.
 */
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.GamePlay.RoadLine {

public class RoadSegmentHandler : MonoBehaviour {

  /// <summary>
  /// Limits spawns per Update; at 999 it seldom holds anything back.
  /// </summary>
  const int MaxSpawnPerFrame = 999;

  List<RoadElement> activeElements = new List<RoadElement>();
  RoadElementsPool roadElementsPool;
  RoadSegmentData roadSegmentData;
  Vector2 roadSegmentPosition;

  /// <summary>
  /// Spawning walks from the array's end toward index 0 and stops at the first entry that is not
  /// yet due, so lower entries wait behind it even if they are due.
  /// </summary>
  int lastUnspawnedElementIndex;
  int numberOfSpawnByCurrentFrame;

  public float Length {
    get { return length; }
    private set { length = value; }
  }

  public Vector2 RoadSegmentPosition { get { return roadSegmentPosition; } }
  public bool ContainPetSummoner { get { return roadSegmentData.ContainPetSummoner; } }

  float length;

  void Initialize(RoadSegmentData roadSegmentData, Vector2 roadSegmentPosition,
    RoadElementsPool roadElementsPool) {
    this.roadSegmentPosition = roadSegmentPosition;
    this.roadSegmentData = roadSegmentData;
    this.roadElementsPool = roadElementsPool;
    Length = roadSegmentData.Length;
    // For 5 elements the cursor starts at 4. An empty array gives -1, so nothing is ever spawned.
    lastUnspawnedElementIndex = roadSegmentData.RoadElementsData.Length - 1;
  }

  void Update() {
    // Reset every frame so the cap counts spawns per Update, not in total.
    numberOfSpawnByCurrentFrame = 0;
    CleanOutOfViewElements();
    SpawnNewElements();
  }

  void CleanOutOfViewElements() {
    // Walks backwards so RemoveAt(i) does not shift entries still to be visited.
    for (int i = activeElements.Count - 1; i >= 0; --i) {
      RoadElement roadElement = activeElements[i];
      if (ShouldCleanElement(roadElement)) {
        CleanElement(roadElement);
        activeElements.RemoveAt(i);
      }
    }
  }

  void SpawnNewElements() {
    RoadElementData[] roadElementDatas = roadSegmentData.RoadElementsData;
    // With the cursor at 4, if entries 4 and 3 are due but 2 is not, two elements spawn and the
    // cursor is left at 2 for the next frame.
    for (int i = lastUnspawnedElementIndex; i >= 0; --i) {
      RoadElementData roadElementData = roadElementDatas[i];
      if (numberOfSpawnByCurrentFrame < MaxSpawnPerFrame &&
          ShouldSpawnElement(roadElementData)) {
        SpawnElement(roadElementData);
        lastUnspawnedElementIndex--;
      } else {
        break;
      }
    }
  }

  bool ShouldSpawnElement(RoadElementData roadElementData) {
    // The data's x is resolved against the segment's own x, so one data asset can be placed
    // anywhere along the road.
    float elementX = roadElementData.GetWorldPositionX(roadSegmentPosition.x);
    return ArealActivationGlobal.Current.ShouldActivate(elementX);
  }

  bool ShouldCleanElement(RoadElement roadElement) {
    float rightX = roadElement.ArealActivationObject.RightX;
    return ArealActivationGlobal.Current.ShouldDeactivate(rightX);
  }

  void SpawnElement(RoadElementData roadElementData) {
    RoadElement roadElement = roadElementsPool.GetAnElement(roadElementData,
      roadSegmentPosition);
    activeElements.Add(roadElement);
    numberOfSpawnByCurrentFrame++;
  }

  void CleanElement(RoadElement roadElement) {
    roadElement.Sleep();
  }

  void CleanAllActiveElements() {
    // Only sleeps the elements and leaves the list as is; DestroyRoadSegmentHandler destroys the
    // handler right after.
    for (int i = 0; i < activeElements.Count; i++) {
      CleanElement(activeElements[i]);
    }
  }

  public void DestroyRoadSegmentHandler() {
    CleanAllActiveElements();
    GameObject.Destroy(gameObject);
  }

  /// <summary>
  /// Spawns every remaining element at once, ignoring activation and the per-frame cap, and leaves
  /// the cursor at -1.
  /// </summary>
  public void SpawnAllElements() {
    RoadElementData[] roadElementDatas = roadSegmentData.RoadElementsData;
    for (int i = lastUnspawnedElementIndex; i >= 0; --i) {
      RoadElementData roadElementData = roadElementDatas[i];
      SpawnElement(roadElementData);
      lastUnspawnedElementIndex--;
    }
  }

  public static RoadSegmentHandler CreateRoadSegmentHandler(RoadSegmentData roadSegmentData,
    Vector2 position, RoadElementsPool roadElementsPool) {
    GameObject handler = new GameObject();
    handler.name = "RoadSegmentHandler";
    RoadSegmentHandler roadSegmentHandler = handler.AddComponent<RoadSegmentHandler>();
    // Initialize is private, so this factory is how a handler gets its data, position and pool.
    roadSegmentHandler.Initialize(roadSegmentData, position, roadElementsPool);
    return roadSegmentHandler;
  }

  /// <summary>
  /// Draws green marks at the segment's start and end, red bounds 3.84 above and below, and magenta
  /// ticks every 10.24 units along its length.
  /// </summary>
  void OnDrawGizmos() {
    Vector3 p = roadSegmentPosition;
    // Debug show position
    Gizmos.color = Color.green;
    Gizmos.DrawCube(p, new Vector3(0.2f, 1f, 0.01f));
    Gizmos.DrawCube(p + Vector3.right * Length, new Vector3(0.2f, 1f, 0.01f));

    Gizmos.DrawLine(p, p + Vector3.right * Length);

    // Debug show boundary
    Gizmos.color = Color.red;
    Gizmos.DrawLine(p + Vector3.up * 3.84f, p + Vector3.right * Length + Vector3.up * 3.84f);
    Gizmos.DrawLine(p + Vector3.down * 3.84f, p + Vector3.right * Length + Vector3.down * 3.84f);

    // Debug show grid
    Gizmos.color = Color.magenta;
    for (float k = 10.24f; k <= Length; k += 10.24f) {
      Gizmos.DrawCube(p + Vector3.right * k, new Vector3(0.2f, 1f, 0.01f));
    }
  }

}
}
