/*
 * Declares a memberless MonoBehaviour flagged to also run in edit mode.
 */
using UnityEngine;

namespace GALDETRO.DevTool{
    [ExecuteInEditMode]
    public class GameModeDisplay : MonoBehaviour {
    }
}
