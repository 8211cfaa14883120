/*
 * Holds one Unity AudioSource given at construction and lets callers stop whatever it is playing.
 */
using UnityEngine;

namespace GALDETRO.Sound
{
    public class SoundEffectHandler
    {
        AudioSource audioSource;

        public SoundEffectHandler(AudioSource audioSource)
        {
            this.audioSource = audioSource;
        }

        public void StopSoundEffect(){
            audioSource.Stop();
        }
    }
}
