/*
 * Builds a coin road element design and records how much larger its hit box is than the default.
 * The transform is copied first, and then per-axis collider scale factors are computed from the
 * BoxCollider2D and written into the design's data.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
    using GALDETRO.GamePlay.RoadLine.Elements;
    using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

    public class CoinRoadElementUpgrade : RoadElementUpgradeAssitant
    {
        #region Inspector fields

        [SerializeField] BoxCollider2D boxCollider2D;
        [SerializeField] Vector2 colliderDefaultSize;
        [SerializeField] Vector2 scaleToleration = new Vector2(1.2f, 1.2f);

        #endregion

        #region RoadElementUpgradeAssitant Implementation

        protected override void ProcessRoadElementDesign(RoadElementDesign roadElementDesign)
        {
            ApplyTransform(roadElementDesign);
            
            var coinRoadElementDesign = roadElementDesign as CoinRoadElementDesign;
            Vector2 colliderScaler = GetColliderScaler();
            coinRoadElementDesign.data.ColliderScaleX = colliderScaler.x;
            coinRoadElementDesign.data.ColliderScaleY = colliderScaler.y;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Divides the current collider size by colliderDefaultSize on each axis, so neither
        /// default component may be zero. A ratio below the tolerance snaps to 1. For example, with
        /// a default of 2 and a tolerance of 1.2, a size of 2.2 gives 1.1, which becomes 1, while a
        /// size of 3 keeps 1.5. Ratios under 1, from shrunk colliders, also become 1.
        /// </summary>
        private Vector2 GetColliderScaler()
        {
            float xScale = boxCollider2D.size.x / colliderDefaultSize.x;
            float yScale = boxCollider2D.size.y / colliderDefaultSize.y;

            if (xScale < scaleToleration.x)
            {
                xScale = 1.0f;
            }
            if (yScale < scaleToleration.y)
            {
                yScale = 1.0f;
            }

            return new Vector2(xScale, yScale);
        }

        #endregion
    }
}
