/*
 * Runtime road element that places, rotates and scales itself from its data, then sets the
 * spinner's angular velocity from DemoElementData.AngularSpeed.
 */
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class DemoElement : RoadElement
    {

        [Header("DemoElement")]
        [SerializeField] private SpinerZ spinerZ;

        protected override void OnResurrect (RoadElementData data, Vector2 roadSegmentPosition)
        {
            ApplyTransformData (data, roadSegmentPosition, true, true, true);

            spinerZ.AngularVelocity = (data as DemoElementData).AngularSpeed;
        }
    }
}
