// Stand-in for the Unity engine API: ParticleSystem (no particles; playing time is tracked).
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Loop = true;
        [SerializeField] private float m_StartSpeed = 5f;

        [NonSerialized] private bool started;
        [NonSerialized] private float startTime;

        // Seconds of scaled time one cycle lasts.
        public float duration
        {
            get => m_Duration;
            set => m_Duration = value;
        }

        public bool loop
        {
            get => m_Loop;
            set => m_Loop = value;
        }

        public float startSpeed
        {
            get => m_StartSpeed;
            set => m_StartSpeed = value;
        }

        /// <summary>
        /// A non-looping system counts as playing only until its duration has passed, unlike Unity,
        /// which also waits for live particles to die; this stub emits none.
        /// </summary>
        public bool isPlaying => started && (loop || Time.time - startTime < duration);

        public void Play() => Play(true);

        // A system already playing goes on undisturbed.
        public void Play(bool withChildren)
        {
            foreach (var system in Systems(withChildren))
            {
                if (system.isPlaying) continue;
                system.started = true;
                system.startTime = Time.time;
            }
        }

        public void Stop(bool withChildren)
        {
            foreach (var system in Systems(withChildren))
                system.started = false;
        }

        private ParticleSystem[] Systems(bool withChildren) =>
            withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
    }
}
