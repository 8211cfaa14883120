/*
 * Holds a coin's collider scale factors. Both default to 1, which keeps the original collider
 * size.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;


namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class CoinRoadElementData:RoadElementData
    {
        [SerializeField]
        [Range(1,5)]
        float colliderScaleX=1;
        [SerializeField]
        [Range(1,5)]
        float colliderScaleY=1;

        /// <summary>
        /// The 1..5 range applies only in the inspector; the setters accept any value.
        /// </summary>
        public float ColliderScaleX
        {
            get
            {
                return colliderScaleX;
            }
            set
            {
                colliderScaleX = value;
            }
        }
        public float ColliderScaleY
        {
            get
            {
                return colliderScaleY;
            }
            set
            {
                colliderScaleY = value;
            }
        }


    }
}
