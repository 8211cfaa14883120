/*
 * Drives the active background from a followed transform's horizontal motion. It caches the x
 * position in Awake, and each frame passes the opposite of the movement since the previous frame
 * to the current scroller. The controller can be swapped at any time through the property.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    public class BackgroundFollower : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField] private HorizontalRepeatedScroller backgroundController;
        [SerializeField] private Transform followingTransform;

        #endregion

        #region Properties

        public HorizontalRepeatedScroller BackgroundController
        {
            get
            {
                return backgroundController;
            }
            set
            {
                this.backgroundController = value;
            }
        }

        #endregion
        
        #region Private member variables

        private float lastX;

        #endregion

        #region Unity callbacks

        void Awake()
        {
            lastX = this.followingTransform.position.x;
        }

        void Update()
        {
            // The value is reversed: if the target moves right by 0.5, deltaX is -0.5, so the
            // background shifts left.
            float deltaX = lastX - this.followingTransform.position.x;
            if (this.BackgroundController != null)
            {
                this.BackgroundController.Scroll(deltaX);
            }
            // This updates even when no controller is set, so a controller assigned later gets no
            // jump from the movement it missed.
            lastX = this.followingTransform.position.x;
        }

        #endregion
    }
}
