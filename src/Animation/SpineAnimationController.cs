/*
 * Plays one named Spine animation on track 0 of a SkeletonAnimation and turns Spine's track-0 End
 * and Event notifications into caller callbacks. The public SetAnimation stores the name, loop
 * flag, time scale and both callbacks. The private overload then resets the skeleton, starts the
 * animation, applies the speed and subscribes the handlers again. Event listeners receive only the
 * event's name. Awake fills a missing skeleton reference from the same GameObject, so it must run
 * before the first SetAnimation.
 */
using System;
using UnityEngine;

namespace GALDETRO.Animation{
public class SpineAnimationController : AnimationController {
    [SerializeField] private SkeletonAnimation skeletonAnimation;

    private string animationName = string.Empty;
    private float timeScale = 1.0f;

    private Action finishCallback;
    private Action<GaldetroEventParameter> eventCallback;
    private bool loop;

    private void Awake(){
        CacheComponents();
        ListenToSkeletonAnimation();
    }

    public override void SetAnimation(string animationName, bool loop, float timeScale, Action finishCallback, Action<GaldetroEventParameter> eventCallback){
        this.animationName = animationName;
        this.loop = loop;
        this.timeScale = timeScale;
        this.finishCallback = finishCallback;
        this.eventCallback = eventCallback;

        // An empty name skips Spine entirely and reports finish at once, so a caller that chains
        // on the finish callback still moves on; the callbacks are stored first, so it is this
        // call's callback that fires.
        if (animationName == string.Empty){
            Debug.LogWarning("SpineAnimationController.SetAnimation: used an empty animationName.");
            InvokeFinishCallback();

            return;
        }

        SetAnimation();
    }

    private void SetAnimation(){
        skeletonAnimation.Reset();
        skeletonAnimation.state.SetAnimation(0, animationName, loop);
        skeletonAnimation.state.TimeScale = timeScale;

        ListenToSkeletonAnimation();
    }

    private void CacheComponents(){
        if (skeletonAnimation == null){
            skeletonAnimation = GetComponent<SkeletonAnimation>();
        }
    }

    private void ListenToSkeletonAnimation(){
        skeletonAnimation.state.Complete += State_Complete;
        skeletonAnimation.state.End += State_End;
        skeletonAnimation.state.Event += State_Event;
    }

    private void State_Event(Spine.AnimationState state, int trackIndex, Spine.Event e){
        if (trackIndex == 0){
            InvokeEventCallback(e.Data);
        }
    }

    private void State_End(Spine.AnimationState state, int trackIndex){
        if (trackIndex == 0){
            InvokeFinishCallback();
        }
    }

    /// <summary>
    /// Reaching the end of a cycle reports nothing; the finish callback comes only from the End
    /// handler.
    /// </summary>
    private void State_Complete(Spine.AnimationState state, int trackIndex, int loopCount){
    }

    private void InvokeEventCallback(Spine.EventData spineEvenData){
        if (eventCallback != null){
            eventCallback.Invoke(new GaldetroEventParameter {
                Name = spineEvenData.Name
            });
        }
    }

    private void InvokeFinishCallback(){
        if (finishCallback != null){
            finishCallback.Invoke();
        }
    }
}}
