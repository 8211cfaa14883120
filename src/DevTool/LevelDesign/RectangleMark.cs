/*
 * Draws a magenta wire rectangle in the scene view while selected, and also while unselected when
 * the flag is set.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign{
public class RectangleMark : MonoBehaviour {
    [SerializeField] private Vector3 size = Vector3.one;
    [SerializeField] private Vector3 offset = Vector3.zero;

    [SerializeField] private bool showWhenNotSelected = true;

    #region Properties
    public Vector3 Size{
        get{ return size; }
        set{ size = value; }
    }
    #endregion

    #region Methods
    public void OnDrawGizmos(){
        if (showWhenNotSelected){
            DrawMark();
        }
    }

    public void OnDrawGizmosSelected(){
        DrawMark();
    }

    private void DrawMark(){
        Gizmos.color = Color.magenta;

        var hackedSize = size;
        var hackedOffset = offset;

        // Width and height scale with world scale, but the offset only flips with the scale's
        // sign: size (2,1), scale (-3,1) and offset (1,0) give size (-6,1) and offset (-1,0).
        hackedSize.z = 0.01f;
        hackedSize.x *= transform.lossyScale.x;
        hackedSize.y *= transform.lossyScale.y;

        hackedOffset.x *= Mathf.Sign(transform.lossyScale.x);
        hackedOffset.y *= Mathf.Sign(transform.lossyScale.y);

        Gizmos.DrawWireCube(transform.position + hackedOffset, hackedSize);
    }
    #endregion
}}
