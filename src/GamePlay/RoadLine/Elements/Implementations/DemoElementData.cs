/*
 * Serializable data adding one value for the demo element, an angular speed that starts at 180
 * until a design sets it.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class DemoElementData : RoadElementData
    {
        private float angularSpeed = 180f;

        public float AngularSpeed
        {
            get 
            {
                return angularSpeed; 
            }
            set 
            { 
                angularSpeed = value; 
            }
        }
    }
}
