/*
 * SceneLoader activates these screens once, then feeds them remapped progress each frame.
 */
using UnityEngine;

namespace GALDETRO.UI
{
    public abstract class LoadingScreen : MonoBehaviour
    {
        public abstract void Activate();
        public abstract void OnAdvancing(float progress);
    }
}
