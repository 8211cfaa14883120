/*
 * Declares a memberless component that requires a GameInput on its GameObject.
 */
using UnityEngine;
using GALDETRO.GamePlay;

namespace GALDETRO.DevTool{
    [RequireComponent(typeof (GameInput))]
    public class KeyboardInput : MonoBehaviour{
    }
}
