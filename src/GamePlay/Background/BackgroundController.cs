/*
 * Groups background layers and shows or hides them as one background. Initialize collects the
 * scroller components on direct children, and Scroll forwards each offset to every collected
 * layer. Activate and Deactivate toggle the GameObject and keep a flag that Awake checks.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    public class BackgroundController : HorizontalRepeatedScroller
    {
        #region Private member variables

        private bool activeFlag = false;
        private List<HorizontalRepeatedScroller> backgroundLayers = new List<HorizontalRepeatedScroller>();

        #endregion

        #region Unity callbacks

        /// <summary>
        /// The flag is only true if Activate ran before this Awake. That happens when an inactive
        /// background is switched on by Activate, so it stays visible; otherwise it hides at load.
        /// </summary>
        void Awake()
        {
            if (!this.activeFlag)
            {
                this.gameObject.SetActive(false);
            }
        }

        #endregion

        #region Public methods

        public void Activate()
        {
            this.activeFlag = true;
            this.gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            this.activeFlag = false;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Call this once: each call adds the children again, and duplicated layers would scroll
        /// twice per frame.
        /// </summary>
        public void Initialize()
        {
            GetBackgroundLayers();
        }

        /// <summary>
        /// Does not move this object itself; only the collected layers move.
        /// </summary>
        public override void Scroll(float deltaX)
        {
            foreach (var backgroundLayer in this.backgroundLayers)
            {
                backgroundLayer.Scroll(deltaX);
            }
        }

        #endregion

        #region Private methods

        void GetBackgroundLayers()
        {
            // Iterating a Transform yields its direct children only, so deeper descendants are not
            // collected.
            foreach (Transform child in this.transform)
            {
                var layer = child.GetComponent<HorizontalRepeatedScroller>();
                if (layer != null)
                {
                    this.backgroundLayers.Add(layer);
                }
            }
        }

        #endregion
    }
}
