// Stand-in for the Spine runtime's Unity component: plays the animations of its serialized list.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    // Public, so serialized, and the host can fill it.
    public List<Spine.AnimationData> animations = new List<Spine.AnimationData>();

    [System.NonSerialized] public Spine.AnimationState state;

    public SkeletonAnimation()
    {
        state = new Spine.AnimationState(this);
    }

    // A fresh state: the old one's tracks are dropped without End, its handlers stay behind with it.
    public void Reset()
    {
        state.Clear();
        state = new Spine.AnimationState(this);
    }

    private void Update()
    {
        state.Update(Time.deltaTime * state.TimeScale);
    }
}
