/*
 * Chooses which backgrounds a scene uses from the current game settings and hands them to the
 * MultipleBackgroundsController on the same GameObject during Awake. Tutorial mode uses its
 * dedicated background, Story and Test use the single endless-mode background at the story index,
 * and Endless passes the whole list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    [RequireComponent(typeof(MultipleBackgroundsController))]
    public class BackgroundInitializer : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField, Header ("Tutorial mode")] private BackgroundController tutorialModeBackground;
        [SerializeField, Header ("Endless mode")] private List<BackgroundController> endlessModeBackgrounds;

        #endregion

        #region Unity callbacks

        void Awake()
        {
            InitializeMultipleBackgroundsController();
        }

        #endregion

        #region Private methods

        void InitializeMultipleBackgroundsController()
        {
            GetComponent<MultipleBackgroundsController>().Initialize(GetBackgroundsList());
        }

        List<BackgroundController> GetBackgroundsList()
        {
            var backgrounds = default(List<BackgroundController>);
            
            // GameSetting.CurrentSetting must already be populated when this Awake runs.
            int storyId = GameSetting.CurrentSetting.StoryId;
            CheckStoryId(storyId);

            switch (GameSetting.CurrentSetting.GameMode)
            {
                case GameMode.Tutorial:
                    backgrounds = new List<BackgroundController>() { this.tutorialModeBackground };
                    break;
                case GameMode.Story:
                    // storyId is used directly as a list index. It must be between 0 and the list
                    // count minus one, or indexing throws.
                    backgrounds = new List<BackgroundController>() { this.endlessModeBackgrounds[storyId] };
                    break;
                case GameMode.Endless:
                    // Passes the Inspector list itself rather than a copy, so the controller keeps
                    // this same list instance.
                    backgrounds = this.endlessModeBackgrounds;
                    break;
                case GameMode.Test:
                    backgrounds = new List<BackgroundController>(){this.endlessModeBackgrounds[storyId]};
                    break;
                default:
                    // A GameMode value without a case here fails during Awake instead of leaving
                    // no background.
                    throw new System.Exception("BackgroundInitializer does not cover all GameMode.");
            }
            return backgrounds;
        }

        void CheckStoryId(int id)
        {
        }

        #endregion
    }
}
