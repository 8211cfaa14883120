/*
 * Switches between a set of backgrounds and two special ones, white and sky. Initialize receives
 * the list, initializes every background, and shows the first one. Each change deactivates the
 * shown background, points the shared BackgroundFollower at the new one, and activates it. Random
 * changes never repeat the last listed background.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.GamePlay.Background
{
    public class MultipleBackgroundsController : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField, Space] private BackgroundFollower backgroundFollower;
        [SerializeField, Header ("Special backgrounds"), Space] private BackgroundController whiteBackground;
        [SerializeField] private BackgroundController skyBackground;

        #endregion
        
        #region Private member variable
        
        private BackgroundController currentBackground;
        /// <summary>
        /// -1 until the first ChangeBackgroundById. The white and sky backgrounds never update it,
        /// so it keeps the last listed background's index.
        /// </summary>
        private int currentBackgroundId = -1;
        List<BackgroundController> backgrounds = new List<BackgroundController>();

        #endregion

        #region Public methods

        /// <summary>
        /// The list must have at least one entry, because index 0 is shown immediately; an empty
        /// list makes the indexing throw.
        /// </summary>
        public void Initialize(List<BackgroundController> backgrounds)
        {
            this.backgrounds = backgrounds;
            InitializeBackgrounds();
            
            SetInitialBackground();
        }

        void InitializeBackgrounds()
        {
            this.whiteBackground.Initialize();
            this.skyBackground.Initialize();
            
            for (int i = 0 ; i < this.backgrounds.Count ; ++i)
            {
                this.backgrounds[i].Initialize();
            }
        }

        /// <summary>
        /// Sets the initial background.
        /// </summary>
        void SetInitialBackground()
        {
            ChangeBackgroundById(0);
        }

        #endregion

        #region Properties

        public int CurrentBackgroundId
        {
            get
            {
                return this.currentBackgroundId;
            }
            private set
            {
                this.currentBackgroundId = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// id must be a valid index into the list given to Initialize.
        /// </summary>
        public void ChangeBackgroundById(int id)
        {
            ChangeBackground(this.backgrounds[id]);
            CurrentBackgroundId = id;
        }

        public void ChangeBackgroundToNextRandom()
        {        
            ChangeBackgroundById(GetNextRandomBackgroundId());
        }

        /// <summary>
        /// The white and sky backgrounds are shown without changing CurrentBackgroundId.
        /// </summary>
        public void ChangeToWhiteBackground()
        {
            ChangeBackground(this.whiteBackground);
        }

        public void ChangeToSkyBackground()
        {
            ChangeBackground(this.skyBackground);
        }

        /// <summary>
        /// Random.Range with int bounds excludes the upper value. The loop redraws until the result
        /// differs from the current id. For example, with 4 backgrounds and current id 2, it
        /// returns 0, 1 or 3. A single background always returns 0.
        /// </summary>
        public int GetNextRandomBackgroundId()
        {
            if ( this.backgrounds.Count == 1 )
                return 0;

            int newBackground = Random.Range(0, this.backgrounds.Count);
            while (newBackground == this.currentBackgroundId)
            {
                newBackground = Random.Range(0, this.backgrounds.Count);
            }

            return newBackground;
        }

        #endregion
        
        #region Private methods
        
        /// <summary>
        /// Shows the provided background.
        /// </summary>
        /// <param name="background">Background to be show.</param>
        private void ChangeBackground(BackgroundController background)
        {
            // Null only before the first change; after that the previous background is always
            // hidden before the new one is shown.
            if (this.currentBackground != null)
            {
                this.currentBackground.Deactivate();
            }
            this.currentBackground = background;
            // The follower is pointed at the new background before activation, so later frame
            // offsets go only to the visible background.
            this.backgroundFollower.BackgroundController = this.currentBackground;
            this.currentBackground.Activate();
        }

        #endregion
    }
}
