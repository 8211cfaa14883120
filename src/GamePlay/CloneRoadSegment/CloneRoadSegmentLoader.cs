/*
 * Keeps the original road segments of each registered scene, keyed by scene name, and makes copies
 * of them. Copies are made either all at once in one call or one segment at a time through
 * CloneAsyncGlobal. Asynchronous requests are queued: Update takes the head of the queue when none
 * is active, and each finished clone job starts the next until the scene's array is done. The
 * finish coroutine then hands the copies to the request's callback and waits another frame before
 * removing the request, so the next one starts on a later frame. The live instance is exposed
 * through Current, and it can be kept across scene loads or destroyed together with the originals.
 */
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.CloneAsync;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GALDETRO.GamePlay.CloneRoadSegment {
    public class CloneRoadSegmentLoader : MonoBehaviour {
        // Manage: there are only request objects/data types only
        // Manage the CloneRoadSegmentRequest is in the queue AND Process it
        private CloneRoadSegmentRequest currentCloneRequest = null;
        /// <summary>
        /// Originals of the scene the active request is cloning, read by index as each job
        /// finishes.
        /// </summary>
        private RoadSegment[] currentOriginalRoadSegments;
        /// <summary>
        /// Index of the next original to clone; reaching the array length ends the request.
        /// </summary>
        private int currentClonningRoadSegmentId;

        // Dictionary: contains the original RoadSegments
        // KEY = scene's name
        // VALUE = the original [] RoadSegments in that scene
        private Dictionary<string, RoadSegment[]> roadsegmentsDictionary = new Dictionary<string, RoadSegment[]>();

        // Manage the queue of CloneRoadSegmentRequest
        private List<CloneRoadSegmentRequest> cloneRoadSegmentRequests = new List<CloneRoadSegmentRequest>();

        /// <summary>
        /// Copies gathered for the active request, in the same order as the originals; cleared when
        /// a new request starts.
        /// </summary>
        private List<RoadSegment> currentClonnedRoadSegments = new List<RoadSegment>();



        private static CloneRoadSegmentLoader current = null;
        public static CloneRoadSegmentLoader Current {
            get {
                return current;
            }
            private set {
                current = value;
            }
        }

        /// <summary>
        /// Counts scenes, not segments: each key is one scene name, however many segments it holds.
        /// </summary>
        public int NumberOfRoadSegmentsSceneInDictionary {
            get {
                return roadsegmentsDictionary.Keys.Count;
            }
        }


        /// <summary>
        /// A second loader destroys its own GameObject, so the first one to wake stays as Current.
        /// </summary>
        private void Awake() {

            if (current == null) {
                Current = this;

            } else {
                Destroy(gameObject);
            }
        }


        /// <summary>
        /// The check keeps a duplicate that Awake destroyed from clearing the surviving instance.
        /// </summary>
        private void OnDestroy() {
            if (Current == this) {
                Current = null;
            }
        }


        public void KeepThisInstanceAndRoadSegments() {
            // Remove from scene -> DontDestroyOnLoad will work
            transform.parent = null;
            DontDestroyOnLoad(gameObject);

            // The originals are marked too, so they outlive the scene they were registered from
            // and stay available as clone sources.
            foreach (RoadSegment[] roadSegments in roadsegmentsDictionary.Values) {
                foreach (RoadSegment roadSegment in roadSegments) {
                    DontDestroyOnLoad(roadSegment.gameObject);
                }
            }
        }


        public void DestroyThisInstanceAndRoadSegments() {
            // Only the originals in the dictionary are destroyed here; copies already handed out
            // are not touched.
            foreach (RoadSegment[] roadSegments in roadsegmentsDictionary.Values) {
                foreach (RoadSegment roadSegment in roadSegments) {
                    Destroy(roadSegment.gameObject);
                }
            }

            Destroy(gameObject);
        }


        /// <summary>
        /// A clone job already handed to CloneAsyncGlobal is not cancelled here; it still finishes,
        /// but its segment is no longer taken into any request.
        /// </summary>
        public void CancelAllCurrentRequests() {
            // Stopping coroutines drops a pending FinishCurrentRequest, so its finish callback is
            // never invoked.
            StopAllCoroutines();
            // With no current request, the identity check in StartClonningRoadSegment discards the
            // result of a job that is still running.
            currentCloneRequest = null;
            cloneRoadSegmentRequests.Clear();
        }


        public void AddToDictionary(string sceneName, RoadSegment[] roadSegments) {
            // A later registration under the same scene name replaces the earlier array rather
            // than merging with it.
            if (roadsegmentsDictionary.ContainsKey(sceneName)) {
                roadsegmentsDictionary[sceneName] = roadSegments;
            } else {
                roadsegmentsDictionary.Add(sceneName, roadSegments);
            }
        }


        // Loading -> prepare internal data
        // Create a CloneRequest and enqueue it
        public void AddClonningRoadSegmentsSceneRequest(string sceneName, Action<RoadSegment[]> finishCallback) {
            // Only the name is checked here; the array is read from the dictionary when the
            // request starts, so a replacement made in between is what gets cloned.
            if (roadsegmentsDictionary.ContainsKey(sceneName) == false) {
                throw new Exception("CloneRoadSegmentLoader.StartClonningRoadSegmentsScene: sceneName not found in dictionary");
            }

            CloneRoadSegmentRequest clonjeRequest = new CloneRoadSegmentRequest() {
                sceneName = sceneName,
                finishCallback = finishCallback
            };
            // Appended at the back, so requests are served in the order they were added.
            cloneRoadSegmentRequests.Add(clonjeRequest);
        }


        // Game play -> instantiate objects for use
        public RoadSegment[] CloneRoadSegmentsSceneImmediately(string sceneName) {
            if (roadsegmentsDictionary.ContainsKey(sceneName) == false) {
                throw new Exception("CloneRoadSegmentLoader.CloneRoadSegmentsSceneImmediately: sceneName not found in dictionary");
            }

            // Instantiates every original in the same frame, in array order, without touching the
            // queue or an active asynchronous request.
            RoadSegment[] roadSegments = roadsegmentsDictionary[sceneName];
            var clones = new List<RoadSegment>();
            for (int i = 0; i < roadSegments.Length; i++) {
                clones.Add(Instantiate(roadSegments[i]));
            }

            return clones.ToArray();
        }



        private void Update() {
            // The head of the queue stays in the list while it is processed and is removed only by
            // FinishCurrentRequest; the null check keeps Update from starting it twice.
            if (currentCloneRequest == null && cloneRoadSegmentRequests.Count > 0) {
                // Prepare a new Request
                currentCloneRequest = cloneRoadSegmentRequests[0];

                StartProcessingCurrentRequest();
            }
        }


        void StartProcessingCurrentRequest() {
            // Resets the per-request state before the first job; the first original is cloned here
            // and each later one from OnFinishingClonningRoadSegment.
            currentClonnedRoadSegments.Clear();
            currentClonningRoadSegmentId = 0;
            currentOriginalRoadSegments = roadsegmentsDictionary[currentCloneRequest.sceneName];
            StartClonningRoadSegment(currentOriginalRoadSegments[0]);
        }


        void StartClonningRoadSegment(RoadSegment roadSegment) {
            // Captures the request that owns this job; if it was cancelled or replaced before the
            // job returns, the comparison fails and the copy is added to no request.
            CloneRoadSegmentRequest request = currentCloneRequest;
            CloneAsyncGlobal.Current.AddCloneJob(roadSegment, cloneJob => {
                if (request == currentCloneRequest) {
                    OnFinishingClonningRoadSegment(cloneJob);
                }
            });
        }

        void OnFinishingClonningRoadSegment(GALDETRO.CloneAsync.CloneJob cloneJob) {
            // Example with three originals: after the first copy the index becomes 1 and the
            // second is cloned; after the third it reaches 3, equal to the length, and the request
            // finishes.
            currentClonnedRoadSegments.Add(cloneJob.targetRoadSegment);

            currentClonningRoadSegmentId++;
            if (currentClonningRoadSegmentId >= currentOriginalRoadSegments.Length) {
                StartCoroutine(FinishCurrentRequest());

            } else {
                StartClonningRoadSegment(currentOriginalRoadSegments[currentClonningRoadSegmentId]);
            }
        }


        IEnumerator FinishCurrentRequest() {
            // Wait 1 frame to finish this frame -> this call should occur in Update().LateUpdate()
            yield return null;

            if (currentCloneRequest.finishCallback != null) {
                // ToArray gives the callback its own array, so clearing the list for the next
                // request does not change what it received.
                currentCloneRequest.finishCallback(currentClonnedRoadSegments.ToArray());
            }

            // Wait 1 more frame before setting currentCloneRequest = null
            yield return null;

            // Done, now prepare the next request such as:
            // currentCloneRequest = cloneRoadSegmentRequests[0]
            cloneRoadSegmentRequests.Remove(currentCloneRequest);
            // Clearing this lets Update pick the next queued request on a later frame.
            currentCloneRequest = null;
        }
    }
}
