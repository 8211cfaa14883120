/*
 * Turns registered objects on and off as a reference point moves along the x axis, and keeps the
 * live instance in the static Current. The window runs from the reference's x minus offsetLeft to
 * its x plus offsetRight. It is recomputed in every Update, and also on a read when it has not yet
 * been computed this frame. An object whose left point is strictly inside the window is shown and
 * then tracked until its right point falls behind the window's left edge, when it is hidden or
 * destroyed. An object that does not yet qualify is hidden and tracked until it enters the window
 * or is passed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.ArealActivation{
public class ArealActivationGlobal : MonoBehaviour {
    #region Static and Configuration
    private static ArealActivationGlobal current;

    [SerializeField] private Transform referenceTransform;

    /// <summary>
    /// Distances to the left and right of the reference x; they are made non-negative whenever the
    /// editor calls OnDrawGizmos.
    /// </summary>
    [SerializeField] private float offsetLeft = 7;
    [SerializeField] private float offsetRight = 7;
    #endregion
    #region Properties
    public static ArealActivationGlobal Current{
        get{ return current; }
        set{ current = value; }
    }

    public float ReferenceLeft{
        get{
            // Recomputes at most once per frame, so reads made before Update in a frame still see
            // the current reference position.
            if (lastReferenceUpdatedFrame != Time.frameCount){
                CalculateReferenceLeftAndRight();
            }

            return referenceLeft;
        }
        // A value set here is overwritten at the next recalculation, because the setter does not
        // stamp the frame.
        set{ referenceLeft = value; }
    }
    public float ReferenceRight{
        get{
            if (lastReferenceUpdatedFrame != Time.frameCount){
                CalculateReferenceLeftAndRight();
            }

            return referenceRight;
        }
        set{ referenceRight = value; }
    }
    #endregion

    private float referenceLeft;
    private float referenceRight;

    private int lastReferenceUpdatedFrame;

    private void Awake(){
        Current = this;
        CalculateReferenceLeftAndRight();
    }

    private List<ArealActivationObject> waitToDeactivateObjects = new List<ArealActivationObject>();
    private List<ArealActivationObject> waitToActivateObjects = new List<ArealActivationObject>();

    public void AddNewActivationObjects(List<ArealActivationObject> activationObjects){
        foreach (var activationObject in activationObjects){
            AddNewActivationObject(activationObject);
        }
    }

    public void AddNewActivationObject(ArealActivationObject activationObject){
        // LeftX is fixed here once, at registration, while RightX is read from the live transform
        // at every check.
        activationObject.CalculateLeftX();

        // With the reference at x 10 and both offsets 7, the window runs from 3 to 17: LeftX 5
        // activates, RightX 2 is dropped at once, and LeftX 20 waits until the reference passes
        // 13.
        if (ShouldActivate(activationObject)){
            AddNewObjectToWaitToDeactivateList(activationObject);
        } else if (ShouldDeactivate(activationObject)){
            DeactivateOrDestroyObject(activationObject);
        } else{
            AddNewObjectToWaitToActivateList(activationObject);
        }
    }

    private void Update(){
        CalculateReferenceLeftAndRight();

        UpdateWaitToActivateList();
        UpdateWaitToDeactivateList();
    }

    private void UpdateWaitToActivateList(){
        // Walks backwards so that RemoveAt does not shift entries that are still to be visited.
        for (var i = waitToActivateObjects.Count - 1; i >= 0; --i){
            var activationObject = waitToActivateObjects[i];

            // Unity's null check also matches destroyed objects, so entries destroyed elsewhere
            // leave the list here.
            if (activationObject == null){
                waitToActivateObjects.RemoveAt(i);
            } else if (activationObject.TransformsDestroyed){
                waitToActivateObjects.RemoveAt(i);
            } else{
                // On entering the window an object is shown and moved to the deactivate list; if
                // it was passed without ever qualifying, it is dropped at once.
                if (ShouldActivate(activationObject)){
                    AddNewObjectToWaitToDeactivateList(activationObject);

                    waitToActivateObjects.RemoveAt(i);
                } else if (ShouldDeactivate(activationObject)){
                    DeactivateOrDestroyObject(activationObject);

                    waitToActivateObjects.RemoveAt(i);
                } else{
                }
            }
        }
    }

    private void UpdateWaitToDeactivateList(){
        for (var i = waitToDeactivateObjects.Count - 1; i >= 0; --i){
            var activationObject = waitToDeactivateObjects[i];

            if (activationObject == null){
                waitToDeactivateObjects.RemoveAt(i);
            } else if (activationObject.TransformsDestroyed){
                waitToDeactivateObjects.RemoveAt(i);
            } else{
                if (ShouldDeactivate(activationObject)){
                    DeactivateOrDestroyObject(activationObject);

                    waitToDeactivateObjects.RemoveAt(i);
                } else{
                }
            }
        }
    }

    private void AddNewObjectToWaitToDeactivateList(ArealActivationObject activationObject){
        activationObject.ActivationObject.SetActive(true);

        waitToDeactivateObjects.Add(activationObject);
    }

    private void AddNewObjectToWaitToActivateList(ArealActivationObject activationObject){
        activationObject.ActivationObject.SetActive(false);

        waitToActivateObjects.Add(activationObject);
    }

    private void DeactivateOrDestroyObject(ArealActivationObject activationObject){
        // Destroying removes the object for good; otherwise it is only deactivated, and either way
        // this class stops tracking it.
        if (activationObject.DestroyWhenDeactivated){
            Destroy(activationObject.ActivationObject);
        } else{
            activationObject.ActivationObject.SetActive(false);
        }
    }

    private bool ShouldActivate(ArealActivationObject activationObject){
        var objectLeft = activationObject.LeftX;

        // Both bounds are strict, so a left point exactly on an edge does not count as inside.
        return objectLeft > ReferenceLeft && objectLeft < ReferenceRight;
    }

    private bool ShouldDeactivate(ArealActivationObject activationObject){
        var objectRight = activationObject.RightX;

        return objectRight < ReferenceLeft;
    }

    public bool ShouldActivate(float objectLeft){
        return objectLeft > ReferenceLeft && objectLeft < ReferenceRight;
    }

    public bool ShouldDeactivate(float objectRight){
        return objectRight < ReferenceLeft;
    }

    private void CalculateReferenceLeftAndRight(){
        var xReference = referenceTransform.position.x;

        ReferenceLeft = xReference - offsetLeft;
        ReferenceRight = xReference + offsetRight;

        lastReferenceUpdatedFrame = Time.frameCount;
    }

    #region Editor
    public void OnDrawGizmosSelected(){
        Gizmos.color = Color.yellow;
        var start = referenceTransform.position + Vector3.left * offsetLeft;
        var end = referenceTransform.position + Vector3.right * offsetRight;

        Gizmos.DrawLine(start, end);
    }

    public void OnDrawGizmos(){
        CorrectOffset();
    }

    /// <summary>
    /// Mathf.Abs is applied to both offsets, so a negative entry such as -7 becomes 7.
    /// </summary>
    private void CorrectOffset(){
        offsetLeft = Mathf.Abs(offsetLeft);
        offsetRight = Mathf.Abs(offsetRight);
    }
    #endregion
}}
