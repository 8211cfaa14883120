using UnityEngine;

namespace GALDETRO.Sound
{
    /// <summary>
    /// Plays sound effects on AudioSources of one object kept across scenes, reusing a source
    /// whose clip has ended.
    /// </summary>
    public static class SoundManager
    {
        private static GameObject effectsObject;

        public static SoundEffectHandler PlayEffect(AudioClip clip)
        {
            AudioSource audioSource = GetFreeAudioSource();
            audioSource.clip = clip;
            audioSource.loop = false;
            audioSource.Play();
            return new SoundEffectHandler(audioSource);
        }

        private static AudioSource GetFreeAudioSource()
        {
            // Made on first use.
            if (effectsObject == null)
            {
                effectsObject = new GameObject("SoundEffects");
                Object.DontDestroyOnLoad(effectsObject);
            }

            foreach (AudioSource audioSource in effectsObject.GetComponents<AudioSource>())
            {
                if (!audioSource.isPlaying)
                {
                    return audioSource;
                }
            }

            return effectsObject.AddComponent<AudioSource>();
        }
    }
}
