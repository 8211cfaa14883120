/*
 * Declares a memberless component limited to one instance per GameObject.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign{
[DisallowMultipleComponent]
public class DesignElement : MonoBehaviour {
}}
