/*
 * Tracks the play state and carries out end, pause, resume, restart and return to menu, raising
 * inspector events for the first three. Pause and resume work by setting the global time scale to
 * 0 and 1. Restart and menu first resume a paused game so time runs again after loading, then mark
 * play as stopped. The latest instance to wake is exposed as Current.
 */
using GALDETRO.SceneLoading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace GALDETRO.GamePlay {
    public class GameController : MonoBehaviour {

        [SerializeField]
        private SceneLoader sceneLoader;
        [SerializeField]
        private SaveGameProgress saveGameProgress;

        private GameState gameState;
        private bool hitFinishItem = false;


        [Header("Events")]
        [SerializeField]
        [Space]
        private UnityEvent pauseGameEvent = new UnityEvent();

        [SerializeField]
        private UnityEvent resumeGameEvent = new UnityEvent();

        [SerializeField]
        private UnityEvent EndGameEvent = new UnityEvent();









        public GameState GameState {
            get {
                return gameState;
            }
            set {
                gameState = value;
            }
        }


        private static GameController current = null;
        public static GameController Current {
            get {
                return current;
            }
            private set {
                current = value;
            }
        }


        /// <summary>
        /// Set to true by FinishStoryItemController when the finish item is reached.
        /// </summary>
        public bool HitFinishItem {
            get {
                return hitFinishItem;
            }
            set {
                hitFinishItem = value;
            }
        }



        public void EndGame() {
            // Progress is saved before listeners run, and the state becomes Over only after them,
            // so listeners still see the previous state.
            saveGameProgress.Save();
            EndGameEvent.Invoke();
            GameState = GameState.Over;
        }

        public void PauseGame() {
            // A zero time scale freezes time-scaled movement and timers game-wide until ResumeGame
            // sets it back to 1.
            Time.timeScale = 0f;
            GameState = GameState.Paused;
            // The state is set before listeners run, unlike ResumeGame, where listeners run while
            // the state is still Paused.
            pauseGameEvent.Invoke();
        }

        public void ResumeGame() {
            Time.timeScale = 1f;
            resumeGameEvent.Invoke();
            GameState = GameState.Playing;
        }

        public void RestartGame() {
            // Time scale is global rather than per scene, so without this a restart from pause
            // would leave the reloaded scene frozen at 0.
            if (GameState == GameState.Paused) {
                ResumeGame();
            }
            StopGamePlay();
            // Loads directly through SceneManager, without the loading screen the menu path shows.
            SceneManager.LoadScene("Scenes/GamePlayPreloader");
        }

        public void GoToMainMenu() {
            if (GameState == GameState.Paused) {
                ResumeGame();
            }
            StopGamePlay();
            LoadMainMenu();
        }
        private void LoadMainMenu() {
            // The menu goes through SceneLoader with the auto-show loading screen and
            // auto-activate flags both set.
            sceneLoader.SceneName = "Scenes/MainMenu";
            sceneLoader.SetAutoShowLoadingScreenFlag(true);
            sceneLoader.SetAutoActivateSceneFlag(true);
            sceneLoader.StartLoading();
        }
        private void Awake() {
            Current = this;
        }



        private void StopGamePlay() {
            gameState = GameState.Stopped;
        }




        private void LoadSceneAsync(string sceneName) {
            sceneLoader.SceneName = sceneName;
            sceneLoader.SetAutoActivateSceneFlag(true);
            sceneLoader.SetAutoShowLoadingScreenFlag(true);
            sceneLoader.StartLoading();
        }
    }
}
