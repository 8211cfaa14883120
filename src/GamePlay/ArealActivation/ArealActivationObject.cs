/*
 * Describes one object for the areal activation system. Its left and right transforms, widened by
 * offsets, mark its extent along x, and a GameObject is shown, hidden or destroyed on its behalf.
 * LeftX is a cached value that CalculateLeftX must fill before it is read, while RightX is
 * computed from the right transform on each access.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.ArealActivation{
[DisallowMultipleComponent]
public class ArealActivationObject : MonoBehaviour {
    [SerializeField] private Transform activationTransformLeft;
    [SerializeField] private Transform activationTransformRight;

    [SerializeField] private GameObject activationObject;

    private float leftX;

    [SerializeField] private float offsetLeft = 3;
    [SerializeField] private float offsetRight = 3;

    [Space]
    [SerializeField] private bool destroyWhenDeactivated = true;

    #region Properties
    public Transform ActivationTransformLeft{
        get{ return activationTransformLeft; }
    }
    public Transform ActivationTransformRight{
        get{ return activationTransformRight; }
        set{ activationTransformRight = value; }
    }
    public float OffsetLeft{
        // Both offsets are scaled by the left transform's world x scale and made positive: offset
        // 3 with scale -2 gives 6.
        get{ return Mathf.Abs(offsetLeft * ActivationTransformLeft.lossyScale.x); }
    }
    public float OffsetRight{
        get{ return Mathf.Abs(offsetRight * ActivationTransformLeft.lossyScale.x); }
    }
    public bool DestroyWhenDeactivated{
        get{ return destroyWhenDeactivated; }
    }
    public GameObject ActivationObject{
		get{ return activationObject; }
		set{ activationObject = value; }
	}
    public float LeftX{
        get{ return leftX; }
        set{ leftX = value; }
    }
    public float RightX{
        get{ return ActivationTransformRight.position.x + OffsetRight; }
    }

    public bool TransformsDestroyed{
        // Unity's null check is true for destroyed transforms, which lets ArealActivationGlobal
        // drop this entry.
        get{ return ActivationTransformRight == null || ActivationTransformLeft == null; }
    }
    #endregion

    #region Methods
    public void CalculateLeftX(){
        // With the left transform at x 10 and a scaled offset of 6, LeftX is 4.
        leftX = ActivationTransformLeft.position.x - OffsetLeft;
    }

    #region Editor
    public void OnDrawGizmosSelected(){
        DrawLeft();
        DrawRight();
    }

    private void DrawLeft(){
        Gizmos.color = Color.yellow;
        var end = ActivationTransformLeft.position + Vector3.left * offsetLeft;

        Gizmos.DrawLine(end, ActivationTransformLeft.position);
    }

    private void DrawRight(){
        Gizmos.color = Color.yellow;
        var end = ActivationTransformRight.position + Vector3.right * offsetRight;

        Gizmos.DrawLine(ActivationTransformRight.position, end);
    }

    public void OnDrawGizmos(){
        CorrectOffset();
    }

    private void CorrectOffset(){
        offsetLeft = Mathf.Abs(offsetLeft);
        offsetRight = Mathf.Abs(offsetRight);
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, pointing both
    /// transforms and the activated object at this GameObject.
    /// </summary>
    public void Reset(){
        SetDefault();
    }

    private void SetDefault(){
        activationTransformLeft = transform;
        activationTransformRight = transform;
        activationObject = gameObject;
    }
    #endregion
    #endregion
}}
