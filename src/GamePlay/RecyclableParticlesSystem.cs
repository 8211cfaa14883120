/*
 * Plays a pooled particle system once from its start, then deactivates it and returns it to its
 * pool after all its particles have finished.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GALDETRO.Pooling;

namespace GALDETRO.GamePlay
{
    [RequireComponent(typeof(ParticleSystem))]
    public class RecyclableParticlesSystem:RecyclableObject
    {
        ParticleSystem particleSystem;

        #region PrivateMethods
        void CacheComponents()
        {
            particleSystem = GetComponent<ParticleSystem> ();
        }
        #endregion


        #region PublicMeetods
        public void Play()
        {
            // Looks the component up on every play, so no Awake setup is needed before the first
            // call.
            CacheComponents ();
            gameObject.SetActive (true);
            // Stopping first makes a system that is still playing restart from the beginning. The
            // true argument includes child systems.
            particleSystem.Stop (true);
            particleSystem.Play (true); 
            StartCoroutine (WaitForParticleSystemToStop ());
        }
        #endregion
        #region Coroutines
        IEnumerator WaitForParticleSystemToStop()
        {
            // Polls once per frame until isPlaying turns false, which waits for live particles to
            // die as well as for emission to end.
            while (particleSystem.isPlaying) 
            {
                yield return null;
            }
            FinishPlaying ();
        }

        #endregion


        void FinishPlaying()
        {
            gameObject.SetActive (false);
            Pool.ReAddRecylableObject (this);
        }
    }
}
