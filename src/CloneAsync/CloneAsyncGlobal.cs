/*
 * Runs road-segment clone jobs one at a time through a coroutine spread over several frames, on
 * the instance exposed as Current. AddCloneJob only appends to the queue, and Update starts the
 * first queued job whenever none is running. The coroutine gets an empty clone and calls
 * CloneElementAsync for each source element index. It then hands the clone to the job's callback,
 * and only after that removes the job and frees the slot, so jobs finish in the order they were
 * added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GALDETRO.GamePlay.RoadLine;
using UnityEngine;

namespace GALDETRO.CloneAsync{
[DisallowMultipleComponent]
public class CloneAsyncGlobal : MonoBehaviour {
    #region Configuration
    private static CloneAsyncGlobal current;
    #endregion
    #region Properties
    public static CloneAsyncGlobal Current{
        get{ return current; }
        private set{ current = value; }
    }
    #endregion

    private CloneJob currentCloneJob;
    private List<CloneJob> cloneJobs = new List<CloneJob>();

    #region MonoBegaviour's methods
    private void Awake(){
        Current = this;
    }

    /// <summary>
    /// Clears the static reference only if it still points here, so a newer instance that took over
    /// in its own Awake is kept.
    /// </summary>
    private void OnDestroy(){
        if (Current == this){
            Current = null;
        }
    }
    #endregion

    public void AddCloneJob(RoadSegment sourceRoadSegment, Action<CloneJob> finishCallback){
        var cloneJob = new CloneJob {
            sourceRoadSegment = sourceRoadSegment,
            finishCallback = finishCallback
        };
        cloneJobs.Add(cloneJob);
    }

    private void Update(){
        if (currentCloneJob == null && cloneJobs.Count > 0){
            currentCloneJob = cloneJobs[0];
            StartCoroutine(CloneAsync());
        }
    }

    private IEnumerator CloneAsync(){
        var sourceRoadSegment = currentCloneJob.sourceRoadSegment;
        var targetRoadSegment = sourceRoadSegment.GetEmptyClone();
        yield return null;

        var numberOfRoadElements = sourceRoadSegment.RoadElements.Count;
        for (var i = 0; i < numberOfRoadElements; ++i){
            yield return sourceRoadSegment.CloneElementAsync(i, targetRoadSegment);
        }
        yield return null;

        if (currentCloneJob.finishCallback != null){
            currentCloneJob.targetRoadSegment = targetRoadSegment;

            currentCloneJob.finishCallback.Invoke(currentCloneJob);
        }
        yield return null;

        cloneJobs.Remove(currentCloneJob);
        currentCloneJob = null;
        yield return null;
    }
}}
