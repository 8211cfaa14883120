/*
 * Passes the chosen mode, story and player on to game play. The four settable values, taken from
 * the inspector or set by callers beforehand, are copied into a serialized GameSetting asset. That
 * asset is then published as the static current setting before a SceneLoader loads the preloader
 * scene. StartLaunchingTutorialMode overrides only the mode and leaves the other values as they
 * are.
 */
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.Player;
using UnityEngine;

namespace GALDETRO.SceneLoading {
    /// <summary>
    /// Writes the chosen mode, story and player into its GameSetting asset, makes that asset the
    /// current setting and loads the game play preloader.
    /// </summary>
    public class GamePlayLauncher : MonoBehaviour {

        [SerializeField]
        private GameSetting gameSetting;
        [SerializeField]
        private SceneLoader sceneLoader;

        [Space]
        [SerializeField]
        private GameMode gameMode;
        [SerializeField]
        private int storyId;
        [SerializeField]
        private PlayerPrototype playerPrototype;
        [SerializeField]
        private int playerLevel;


        public GameMode GameMode {
            get {
                return gameMode;
            }
            set {
                gameMode = value;
            }
        }

        public int StoryId {
            get {
                return storyId;
            }
            set {
                storyId = value;
            }
        }

        public PlayerPrototype PlayerPrototype {
            get {
                return playerPrototype;
            }
            set {
                playerPrototype = value;
            }
        }

        public int PlayerLevel {
            get {
                return playerLevel;
            }
            set {
                playerLevel = value;
            }
        }


        /// <summary>
        /// This sets the mode field itself, so a later StartLaunching on this component also
        /// launches the tutorial.
        /// </summary>
        public void StartLaunchingTutorialMode() {
            GameMode = GameMode.Tutorial;
            StartLaunching();
        }

        public void StartLaunching() {
            gameSetting.GameMode = GameMode;
            gameSetting.StoryId = StoryId;
            gameSetting.PlayerPrototype = PlayerPrototype;
            gameSetting.PlayerLevel = PlayerLevel;
            // The asset is filled before it becomes current, so a reader of CurrentSetting never
            // sees it half written; the same asset is overwritten on every launch.
            GameSetting.CurrentSetting = gameSetting;

            sceneLoader.SceneName = "Scenes/GamePlayPreloader";
            sceneLoader.SetAutoShowLoadingScreenFlag(true);
            sceneLoader.SetAutoActivateSceneFlag(true);
            sceneLoader.StartLoading();
        }
    }
}
