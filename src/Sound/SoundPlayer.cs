using System.Collections;
using UnityEngine;

namespace GALDETRO.Sound
{
    /// <summary>
    /// Plays the background music. The first instance is kept across scenes; a later one
    /// destroys itself.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class SoundPlayer : MonoBehaviour
    {
        private static SoundPlayer instance = null;

        private AudioSource audioSource;

        public static SoundPlayer Instance
        {
            get
            {
                return instance;
            }
        }

        private void Awake()
        {
            if (instance != null)
            {
                Destroy(gameObject);
                return;
            }

            instance = this;
            DontDestroyOnLoad(gameObject);
            audioSource = GetComponent<AudioSource>();
        }

        /// <summary>
        /// A null clip stops the music.
        /// </summary>
        public void PlayBackground(AudioClip clip, bool loop)
        {
            StopAllCoroutines();
            Play(clip, loop);
        }

        /// <summary>
        /// Plays the clips in turn, from the first again when looping; a null clip stops the
        /// music there.
        /// </summary>
        public void PlayBackground(AudioClip[] clips, bool loop)
        {
            StopAllCoroutines();
            StartCoroutine(PlayInTurn(clips, loop));
        }

        private IEnumerator PlayInTurn(AudioClip[] clips, bool loop)
        {
            do
            {
                foreach (AudioClip clip in clips)
                {
                    Play(clip, false);
                    if (clip == null)
                    {
                        yield break;
                    }

                    do
                    {
                        yield return null;
                    } while (audioSource.isPlaying);
                }
            } while (loop);
        }

        private void Play(AudioClip clip, bool loop)
        {
            audioSource.clip = clip;
            audioSource.loop = loop;
            if (clip == null)
            {
                audioSource.Stop();
            }
            else
            {
                audioSource.Play();
            }
        }
    }
}
