/*
 * Loads one scene asynchronously while a spawned loading screen receives progress remapped into a
 * configurable range. StartLoading creates the screen from a prefab and starts a coroutine that
 * polls the operation each frame until it is done, then clears state so another load can begin.
 * The auto-activation and auto-show flags must be set before StartLoading, because they are read
 * only when loading begins. The activate and show methods do nothing unless a load is running.
 */
using System.Collections;
using GALDETRO.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GALDETRO
{
    public class SceneLoader : MonoBehaviour
    {
        public string SceneName
        {
            get => sceneName;
            set => sceneName = value;
        }

        [SerializeField]
        private string sceneName;

        [Space]
        [SerializeField]
        private LoadingScreen loadingScreenPrototype;

        [Range(0f, 1f)]
        [SerializeField]
        private float progressFrom = 0f;

        [Range(0f, 1f)]
        [SerializeField]
        private float progressTo = 1f;

        /// <summary>
        /// Guards against overlapping loads; it is set in StartLoading and cleared only after the
        /// operation finishes.
        /// </summary>
        private bool loadingFlag = false;
        private AsyncOperation loadingOperation;
        private LoadingScreen loadingScreen;
        private bool autoActivateSceneFlag = true;
        private bool autoShowLoadingScreenFlag = true;

        public void StartLoading()
        {
            if (loadingFlag)
            {
                throw new System.Exception("Attempt to load scene while another loding is in process.");
            }

            loadingFlag = true;
            InitializeLoadingScene();
            StartCoroutine(LoadSceneAsync());
        }

        public void ActivateLaunchingProcess()
        {
            if (loadingFlag)
            {
                // Lets a load that was started with auto-activation off finish; Unity holds
                // progress at 0.9 until this is set.
                loadingOperation.allowSceneActivation = true;
            }
        }

        public void ShowLoadingScreen()
        {
            if (loadingFlag)
            {
                loadingScreen.gameObject.SetActive(true);
            }
        }

        public void ShowLoadingScreenIfProgressLessThan(float maximumProgress)
        {
            // Compares against the raw operation progress, not the remapped value.
            if (loadingFlag && loadingOperation.progress < maximumProgress)
            {
                loadingScreen.gameObject.SetActive(true);
            }
        }

        public void SetAutoActivateSceneFlag(bool value) => autoActivateSceneFlag = value;

        public void SetAutoShowLoadingScreenFlag(bool value) => autoShowLoadingScreenFlag = value;

        private IEnumerator LoadSceneAsync()
        {
            loadingOperation = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Single);
            loadingOperation.allowSceneActivation = autoActivateSceneFlag;
            // A progressTo below progressFrom gives a negative span, so the value then falls from
            // progressFrom toward progressTo.
            var progressLength = progressTo - progressFrom;
            while (!loadingOperation.isDone)
            {
                // For example, with progressFrom 0.2 and progressTo 0.6, a raw progress of 0.5
                // reports 0.5*0.4+0.2 = 0.4.
                loadingScreen.OnAdvancing(loadingOperation.progress * progressLength + progressFrom);
                yield return null;
            }

            CleanUpAfterLaunching();
            yield return null;
        }

        private void InitializeLoadingScene()
        {
            loadingScreen = Instantiate(loadingScreenPrototype);
            // Activate runs before visibility is set, so the screen initializes even when it
            // starts hidden.
            loadingScreen.Activate();
            loadingScreen.gameObject.SetActive(autoShowLoadingScreenFlag);
        }

        private void CleanUpAfterLaunching()
        {
            loadingFlag = false;
            loadingScreen = null;
            loadingOperation = null;
        }
    }
}
