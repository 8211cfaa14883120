using System.Collections;
using System.Collections.Generic;
using GALDETRO.GamePlay.CloneRoadSegment;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GALDETRO.GamePlay.RoadLine.RoadSegmentsScene
{
    /// <summary>
    /// Preloader: loads each road segment scene of the current setting additively, hands the
    /// scene's root segments, deactivated, to CloneRoadSegmentLoader, keeps them, then loads the
    /// game play scene.
    /// </summary>
    public class RoadSegmentSceneLoader : MonoBehaviour
    {
        private static RoadSegmentSceneLoader current = null;
        public static RoadSegmentSceneLoader Current
        {
            get
            {
                return current;
            }
            private set
            {
                current = value;
            }
        }

        private Scene loadedScene;

        private void Awake()
        {
            Current = this;
        }

        private void Start()
        {
            StartCoroutine(LoadAllAndStartGamePlay());
        }

        private IEnumerator LoadAllAndStartGamePlay()
        {
            string[] sceneNames = GameSetting.CurrentSetting.RoadSegmentsSceneGroup.AllSceneNames;
            // The kept loader still holds the segments after a restart, so they are not loaded again.
            if (CloneRoadSegmentLoader.Current.NumberOfRoadSegmentsSceneInDictionary < sceneNames.Length)
            {
                SceneManager.sceneLoaded += OnSceneLoaded;
                for (int i = 0; i < sceneNames.Length; i++)
                {
                    yield return LoadRoadSegmentsScene(sceneNames[i]);
                }
                SceneManager.sceneLoaded -= OnSceneLoaded;
            }
            CloneRoadSegmentLoader.Current.KeepThisInstanceAndRoadSegments();
            CloneRoadSegmentLoader.Current.CancelAllCurrentRequests();
            SceneManager.LoadScene("Scenes/GamePlay", LoadSceneMode.Single);
        }

        private IEnumerator LoadRoadSegmentsScene(string sceneName)
        {
            AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            while (!operation.isDone)
            {
                yield return null;
            }

            List<RoadSegment> roadSegments = new List<RoadSegment>();
            foreach (GameObject root in loadedScene.GetRootGameObjects())
            {
                RoadSegment roadSegment = root.GetComponent<RoadSegment>();
                if (roadSegment != null)
                {
                    roadSegment.gameObject.SetActive(false);
                    roadSegments.Add(roadSegment);
                }
            }
            CloneRoadSegmentLoader.Current.AddToDictionary(sceneName, roadSegments.ToArray());
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            loadedScene = scene;
        }
    }
}
