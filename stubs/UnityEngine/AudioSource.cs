// Stand-in for the Unity engine API: AudioSource (nothing is heard; playing time is tracked).
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private bool m_Loop;

        [NonSerialized] private bool started;
        [NonSerialized] private float startTime;

        public AudioClip clip
        {
            get => m_Clip;
            set => m_Clip = value;
        }

        public bool loop
        {
            get => m_Loop;
            set => m_Loop = value;
        }

        // Playing until Stop, or until the clip's length has passed in unscaled time unless looped.
        public bool isPlaying =>
            started && clip != null && (loop || Time.unscaledTime - startTime < clip.length);

        public void Play()
        {
            started = true;
            startTime = Time.unscaledTime;
        }

        public void Stop()
        {
            started = false;
        }
    }
}
