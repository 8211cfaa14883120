/*
 * Base for element designs placed under a road segment. Each subclass implements
 * GetRoadElementData, normally through CreateRoadElementData, which makes a new data object and
 * fills it with this design's id and its transform measured against the parent RoadSegmentDesign;
 * subclasses then add their own fields.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    public abstract class RoadElementDesign : MonoBehaviour
    {
        [SerializeField] [HideInNormalInspector] private int elementId;
        [SerializeField] [HideInNormalInspector] private bool elementIdSet;

        protected RoadElementDesign() { }
        public int ElementId { get { return elementId; } }

        public bool ElementIdSet
        {
            get
            {
                return elementIdSet;
            }

            set
            {
                elementIdSet = value;
            }
        }

        public abstract RoadElementData GetRoadElementData();

        [System.Obsolete]
        public virtual void ApplyRoadElementData(RoadElementData roadElementData)
        {
            throw new System.NotImplementedException(string.Format("RoadElementDesign.ApplyaRoadElementData, elementId={0}", elementId));
        }

        protected void FillTransformData(RoadElementData targetRoadElementData)
        {
            targetRoadElementData.Position = GetPosition();
            // Only the z Euler angle and the x and y of the world-space lossy scale are kept,
            // since the data is 2D.
            targetRoadElementData.Rotation = transform.rotation.eulerAngles.z;
            targetRoadElementData.Scale = transform.lossyScale;
        }

        protected Vector2 GetPosition ( )
        {
            // Needs a RoadSegmentDesign on this object or an ancestor; the Vector3 difference is
            // cut to x and y, so a design at (13, 2) under a segment at (10, 0) stores (3, 2).
            RoadSegmentDesign roadSegmentDesign = GetComponentInParent<RoadSegmentDesign>();

            return (transform.position - roadSegmentDesign.transform.position);
        }


        protected void FillBasicRoadElementData(RoadElementData existedData)
        {
           FillTransformData(existedData);
           existedData.ElementId = ElementId;
        }

        protected T CreateRoadElementData<T>() where T : RoadElementData, new()
        {
            T data = new T();
    
            FillBasicRoadElementData(data);

            return data;
        }

        public virtual void OnDrawGizmos()
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(transform.position + Vector3.up * 0.5f, transform.position + Vector3.down * 0.5f);
        }
    }
}
