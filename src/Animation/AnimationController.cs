using System;
using UnityEngine;

namespace GALDETRO.Animation{
/// <summary>
/// Plays a named animation and reports its events and its end to the given callbacks.
/// </summary>
public abstract class AnimationController : MonoBehaviour {
    public abstract void SetAnimation(string animationName, bool loop, float timeScale, Action finishCallback, Action<GaldetroEventParameter> eventCallback);
}}
