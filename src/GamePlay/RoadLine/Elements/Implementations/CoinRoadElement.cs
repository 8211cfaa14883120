/*
 * Places a coin and resizes its box collider by per-coin scale factors. The scaling always starts
 * from the collider size recorded at initialization.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class CoinRoadElement: RoadElement
    {
        [SerializeField]
        BoxCollider2D boxCollider2D;
        /// <summary>
        /// Recorded in OnInitialize and serialized but hidden, so each resurrection scales from the
        /// original size instead of compounding earlier scales.
        /// </summary>
        [HideInNormalInspector]
        [SerializeField]
        Vector2 colliderOriginalSize;

        protected override void OnInitialize ()
        {
            colliderOriginalSize = boxCollider2D.size;
        }

        protected override void OnResurrect (RoadElementData data, Vector2 roadSegmentPosition)
        {
            CoinRoadElementData coinRoadElementData = data as CoinRoadElementData;

            ApplyTransformData (data, roadSegmentPosition, true, true, true);
            Vector2 newColliderSize = colliderOriginalSize;

            // Each axis scales separately. For example, an original 1x1 collider with scales 2 and
            // 1.5 becomes 2x1.5.
            newColliderSize.x *= coinRoadElementData.ColliderScaleX;

            newColliderSize.y *= coinRoadElementData.ColliderScaleY;

            boxCollider2D.size = newColliderSize;
        }

    }
}
