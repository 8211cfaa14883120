/*
 * Describes one stretch of road along the x axis: its length, its element objects, the areal
 * activation objects it registers and whether it holds a pet summoner. A segment is copied by
 * first making an empty clone and then copying elements one by one through the CloneElementAsync
 * coroutine, which also collects the copied activation objects on the target. Activate hands the
 * activation objects to the global areal activation before showing the segment. A single shared
 * empty segment is created lazily for callers that need a blank stretch, and editor helpers draw
 * the segment's extent and toggle or inspect its elements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.GamePlay.GameLogicHelper;

namespace GALDETRO.GamePlay.RoadLine
{
    [DisallowMultipleComponent]
    public class RoadSegment : MonoBehaviour
    {

        #region Private fields

        [SerializeField]
        [Space]
        private bool containPetSummoner;

        /// <summary>
        /// The inspector limits the length to 10.24–500; the lower bound equals the spacing of the
        /// gizmo markings.
        /// </summary>
        [SerializeField]
        [Range(10.24f, 500)]
        private float segmentLength = 10.24f;

        [SerializeField]
        private List<GameObject> roadElements = new List<GameObject>();

        /// <summary>
        /// Filled in the inspector or, on a clone, by CloneElementAsync; Activate passes this list
        /// as it stands.
        /// </summary>
        [SerializeField]
        private List<ArealActivationObject> arealActivationObjects = new List<ArealActivationObject>();

        #endregion

        #region Properties

        public float SegmentLength
        {
            get
            {
                return segmentLength;
            }
            private set
            {
                segmentLength = value;
            }
        }

        public List<GameObject> RoadElements
        {
            get
            {
                return roadElements;
            }
        }

        public List<ArealActivationObject> ArealActivationObjects
        {
            get
            {
                return arealActivationObjects;
            }
        }

        public bool ContainPetSummoner
        {
            get
            {
                return containPetSummoner;
            }
            private set
            {
                containPetSummoner = value;
            }
        }

        #endregion

        /// <summary>
        /// Copies only position, length, active state and the pet flag; elements are added
        /// afterwards with CloneElementAsync.
        /// </summary>
        public RoadSegment GetEmptyClone()
        {
            // The new object gets only this component and no parent; roadElements and
            // arealActivationObjects start empty.
            RoadSegment emptyClone = new GameObject().AddComponent<RoadSegment>();
            emptyClone.gameObject.SetActive(gameObject.activeSelf);
            emptyClone.transform.position = transform.position;
            emptyClone.SegmentLength = SegmentLength;
            emptyClone.ContainPetSummoner = ContainPetSummoner;
            return emptyClone;
        }

        public IEnumerator CloneElementAsync(int index, RoadSegment targetRoadSegment)
        {
            // Every step is followed by a frame yield, so copying one element spans four frames
            // and must run as a coroutine. index must lie within roadElements.
            GameObject clonedElement = Instantiate(roadElements[index]);
            yield return null;
            // Assigning parent keeps the clone's world position, so the copy stays where the
            // source element is.
            clonedElement.transform.parent = targetRoadSegment.transform;
            yield return null;
            // Only a component on the element's root object is found; activation objects on its
            // children are not added to the target.
            ArealActivationObject arealActivationObject = clonedElement.GetComponent<ArealActivationObject>();
            yield return null;
            if (arealActivationObject != null)
            {
                targetRoadSegment.ArealActivationObjects.Add(arealActivationObject);
            }
            yield return null;
        }

        public void Activate()
        {

            // Registration comes before SetActive, so the global activation already knows these
            // objects when the segment becomes active.
            AddArealActivationObjectsToArealActivationGlobal();
            gameObject.SetActive(true);
        }

        private void AddArealActivationObjectsToArealActivationGlobal()
        {
            ArealActivationGlobal.Current.AddNewActivationObjects(ArealActivationObjects);
        }

        #region Editor

        private void OnDrawGizmos()
        {
            // Draw gizmos for the start and end.
            Gizmos.color = Color.green;
            Gizmos.DrawCube(transform.position, new Vector3(0.2f, 1, 0.01f));
            Gizmos.DrawCube(transform.position + Vector3.right * segmentLength, new Vector3(0.2f, 1, 0.01f));
            // Draw the straight line of length of the segment.
            Gizmos.DrawLine(transform.position, transform.position + Vector3.right * segmentLength);
            // Draw the top and bottom border of the safe area.
            Gizmos.color = Color.red;
            Gizmos.DrawLine(transform.position + Vector3.up * 3.84f, transform.position + Vector3.right * segmentLength + Vector3.up * 3.84f);
            Gizmos.DrawLine(transform.position + Vector3.down * 3.84f, transform.position + Vector3.right * segmentLength + Vector3.down * 3.84f);
            Gizmos.color = Color.magenta;
            // Draw middle markings
            for (float i = 10.24f; i <= segmentLength; i += 10.24f)
            {
                Gizmos.DrawCube(transform.position + Vector3.right * i, new Vector3(0.2f, 1, 0.01f));
            }
        }

        #endregion

        /// <summary>
        /// Shared by every caller of GetEmptyRoadSegment.
        /// </summary>
        private static RoadSegment emptyRoadSegment = null;

        public static RoadSegment GetEmptyRoadSegment(float segmentLength)
        {
            // Unity's null check also treats a destroyed object as null, so a destroyed instance
            // is replaced. Otherwise the first instance is returned, and the segmentLength of
            // later calls is not used.
            if (emptyRoadSegment != null)
            {
                return emptyRoadSegment;
            }
            emptyRoadSegment = CreateEmptyRoadSegment(segmentLength);
            return emptyRoadSegment;
        }

        private static RoadSegment CreateEmptyRoadSegment(float segmentLength)
        {
            // Created active at the origin with no elements.
            RoadSegment roadSegment = new GameObject("EmptyRoadSegment").AddComponent<RoadSegment>();
            roadSegment.segmentLength = segmentLength;
            return roadSegment;
        }

        public void Reset()
        {
            // Both searches include this component itself, so a count above one means another
            // RoadSegment above or below it.
            if (GetComponentsInParent<RoadSegment>().Length > 1 || GetComponentsInChildren<RoadSegment>().Length > 1)
            {
                throw new System.Exception("RoadSegment can not be nested.");
            }
        }

        #region Editor utility
        [ContextMenu("Check PetSommoner")]
        public void CheckPetSommoner()
        {
            // Searches each element's children, inactive ones included, so a hidden PetSummoner
            // still sets the flag.
            ContainPetSummoner = roadElements.Exists(roadElement => roadElement.GetComponentInChildren<PetSummoner>(true) != null);
        }

        [ContextMenu("Activate all road elements")]
        private void ActivateAllRoadElements()
        {
            for (int i = 0; i < roadElements.Count; i++)
            {
                roadElements[i].SetActive(true);
            }
        }

        [ContextMenu("Deactivate all road elements")]
        private void DeactivateAllRoadElements()
        {
            for (int i = 0; i < roadElements.Count; i++)
            {
                roadElements[i].SetActive(false);
            }
        }
        #endregion
    }
}
