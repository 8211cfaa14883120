/*
 * Builds RoadSegmentData from a segment laid out in the editor and exports it as a binary text
 * asset. GetRoadSegmentData collects the data of each active RoadElementDesign below this object
 * and sets the pet summoner flag by looking for the id held in PetSummonerElementId. It then sorts
 * the elements with RoadElementData.DescendingPositionComparer. Export serializes that data with
 * BinaryFormatter, the form RoadSegmentDataManager reads back, and keeps the result in
 * outputTextAsset. Gizmos show the same extent, safe-area borders and markings as RoadSegment.
 */
using GALDETRO.GamePlay.RoadLine.Elements;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine
{
    [DisallowMultipleComponent]
    public class RoadSegmentDesign : MonoBehaviour
    {
        private const int PetSummonerElementId = 23;

        #region Editor utility

        [SerializeField]
        [Space]
        private TextAsset outputTextAsset;

        #endregion

        [SerializeField]
        private float length = 10f;

        public float Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public RoadSegmentData GetRoadSegmentData()
        {
            RoadSegmentData roadSegmentData = new RoadSegmentData();
            roadSegmentData.Length = Length;
            roadSegmentData.RoadElementsData = GetRoadElementsData(roadSegmentData);
            // The flag is taken from the unsorted array; sorting afterwards leaves it valid
            // because ContainsElement only checks presence.
            roadSegmentData.ContainPetSummoner = roadSegmentData.ContainsElement(PetSummonerElementId);
            // Sorts the array in place, so the data object holds the sorted order.
            System.Array.Sort(roadSegmentData.RoadElementsData, new RoadElementData.DescendingPositionComparer());
            return roadSegmentData;
        }

        private RoadElementData[] GetRoadElementsData(RoadSegmentData roadSegmentData)
        {
            System.Collections.Generic.List<RoadElementData> roadElementData = new System.Collections.Generic.List<RoadElementData>();
            RoadElementDesign[] roadElementDesigns = GetRoadElementDesigns();
            for (int i = 0; i < roadElementDesigns.Length; i++)
            {
                RoadElementData _roadElementData = roadElementDesigns[i].GetRoadElementData();
                roadElementData.Add(_roadElementData);
            }
            return roadElementData.ToArray();
        }

        private RoadElementDesign[] GetRoadElementDesigns()
        {
            // Called without includeInactive, so designs on inactive objects are left out of the
            // export.
            return GetComponentsInChildren<RoadElementDesign>();
        }

        #region Editor
        [ContextMenu("Export")]
        public void Export()
        {
            Export(true);
        }

        public TextAsset Export(bool refresh)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, GetRoadSegmentData());
            // Serializing the segment data directly makes the root object a RoadSegmentData, which
            // is what the cast in RoadSegmentDataManager expects.
            outputTextAsset = new TextAsset(stream.ToArray());
            return outputTextAsset;
        }

        private void OnDrawGizmos()
        {
            // Draw gizmos for the start and end.
            Gizmos.color = Color.green;
            Gizmos.DrawCube(transform.position, new Vector3(0.2f, 1, 0.01f));
            Gizmos.DrawCube(transform.position + Vector3.right * Length, new Vector3(0.2f, 1, 0.01f));
            // Draw the straight line of length of the segment.
            Gizmos.DrawLine(transform.position, transform.position + Vector3.right * Length);
            // Draw the top and bottom border of the safe area.
            Gizmos.color = Color.red;
            Gizmos.DrawLine(transform.position + Vector3.up * 3.84f, transform.position + Vector3.right * Length + Vector3.up * 3.84f);
            Gizmos.DrawLine(transform.position + Vector3.down * 3.84f, transform.position + Vector3.right * Length + Vector3.down * 3.84f);
            Gizmos.color = Color.magenta;
            // Draw middle markings
            for (float i = 10.24f; i <= Length; i += 10.24f)
            {
                Gizmos.DrawCube(transform.position + Vector3.right * i, new Vector3(0.2f, 1, 0.01f));
            }
        }
        #endregion
    }
}
