/*
 * Timed powerup that shows a defense circle and passes its remaining time to the player as
 * green-power and immortal time. It plays a start sound followed by a repeating loop while active.
 * On deactivation it triggers a water-kind green-power collision through InteractiveItem and hides
 * the circle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.Sound;
using GALDETRO.GamePlay.Player;


namespace GALDETRO.GamePlay.Powerup
{

    public class ThunderStoneController : PowerupController
    {
        [SerializeField]
        GameObject defenseCircle;
        [SerializeField]
        [Header("Sound")]
        AudioClip activeEffectSound;
        [SerializeField]
        AudioClip  loopingEffectSound;
        #region PowerupController Implementation
        protected override void OnActive ()
        { 
            StartCoroutine (PlaySound ());
            // Sends the current TimeCounter to the player information here and again on each
            // extension, so the player's timers follow the powerup's remaining duration.
            SetPlayerInformation ();
            defenseCircle.SetActive (true);
        }
        protected override void OnAddMoreTime ()
        {
            SetPlayerInformation ();
        }

        protected override void OnDeactive ()
        {
            TriggerGreenPower ();
            defenseCircle.SetActive (false);
        }
        #endregion


        void TriggerGreenPower ()
        {
            InteractiveItem.TriggerCollidingWithGreenPowerDefault (ExplosionKind.Water);
        }

        /// <summary>
        /// Keeps running after the component is disabled, because disabling does not stop
        /// coroutines. The loop therefore sees Active turn false and stops the last playing clip.
        /// </summary>
        IEnumerator PlaySound()
        {
            if(activeEffectSound!=null)
            {
                SoundManager.PlayEffect (activeEffectSound);
                yield return new WaitForSeconds (activeEffectSound.length);
            }

            if(loopingEffectSound!=null)
            {
                float loopingTimeInterval = loopingEffectSound.length;
                float soundTimeCounter = 0;
                SoundEffectHandler soundEffectHandler=null;

                while(Active)
                {                   
                    // The loop clip is started again each time the counter wraps. For example, a
                    // 2s clip replays at 0s, 2s and 4s of unscaled time.
                    if (soundTimeCounter == 0)
                    {
                        soundEffectHandler=SoundManager.PlayEffect (loopingEffectSound);
                    }

                    // Unscaled time keeps the replay interval tied to the clip length even when
                    // Time.timeScale changes.
                    soundTimeCounter+=Time.unscaledDeltaTime;

                    if(soundTimeCounter >= loopingTimeInterval)
                    {
                        soundTimeCounter=0;
                    }
                    yield return null;
                }

                if(soundEffectHandler!=null)
                {
                    soundEffectHandler.StopSoundEffect ();
                }

            }

        }

        void SetPlayerInformation()
        {
            var information = InteractiveItem.PlayerInformation;
            information.AddGreenPowerTime (TimeCounter);
            information.AddImmortalTime (TimeCounter);
        }



    }
}
