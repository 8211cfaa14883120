/*
 * Empty component marked to run in edit mode as well as play mode.
 */
using UnityEngine;

namespace GALDETRO.DevTool
{
    
    [ExecuteInEditMode()]
    public class SceneName : MonoBehaviour
    {
    }
}
