/*
 * Common base for anything that can be scrolled horizontally by an offset.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    [DisallowMultipleComponent()]
    public abstract class HorizontalRepeatedScroller : MonoBehaviour
    {
        public abstract void Scroll(float deltaX);
    }
}
