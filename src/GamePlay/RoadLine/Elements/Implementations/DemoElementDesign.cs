/*
 * Design component that builds DemoElementData: the base helper fills id and transform, then the
 * inspector's angular speed, default 180, is copied in.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class DemoElementDesign : RoadElementDesign
    {
        [SerializeField] private float angularSpeed = 180;

        public override RoadElementData GetRoadElementData ( )
        {
            DemoElementData data = CreateRoadElementData<DemoElementData> ();

            data.AngularSpeed = angularSpeed;

            return data;
        }
    }
}
