/*
 * Timed powerup that adds a horizontal speed boost to the player's mover and zooms the camera in.
 * It passes its remaining time to the player as green-power, immortal and magnetic time, with a
 * start sound followed by a repeating loop while active. Deactivation removes the same boost,
 * triggers a water-kind green-power collision through InteractiveItem and zooms back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.GamePlay.Movement;
using GALDETRO.Sound;

namespace GALDETRO.GamePlay.Powerup
{
    public class WindStoneController:PowerupController 
    {
        [SerializeField]
       CameraZoom cameraZoom;


        [Header("Sound")]
        [SerializeField]
        AudioClip activeEffectSound;
        [SerializeField]
        AudioClip loopingEffectSound;
        [SerializeField]
        float boostSpeedX=20;



        /// <summary>
        /// Created once and reused, so RemoveBoost passes the very instance that AddBoost
        /// registered.
        /// </summary>
        LinearBoost linearBoost;

        #region PowerupController Implementation
        protected override void OnActive ()
        {
            StartCoroutine (PlaySound ());
            SetPlayerInformation ();
            AddBoost ();
            cameraZoom.StartZoomingIn ();
        }
        /// <summary>
        /// An extension sends the new, longer TimeCounter to the player timers again.
        /// </summary>
        protected override void OnAddMoreTime ()
        {
            SetPlayerInformation ();
        }

        protected override void OnDeactive ()
        {
            RemoveBoost ();
            InteractiveItem.TriggerCollidingWithGreenPowerDefault (ExplosionKind.Water);
            cameraZoom.StartZoomingOut ();
        }
        #endregion

        /// <summary>
        /// Keeps running after the component is disabled, so it notices Active turning false and
        /// stops the last handler.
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
                    // The loop clip restarts each time the counter wraps. For example, a 1.5s clip
                    // replays at 0s, 1.5s and 3s.
                    if (soundTimeCounter == 0)
                    {
                        soundEffectHandler=SoundManager.PlayEffect (loopingEffectSound);
                    }

                    // Unscaled time keeps replays in step with the clip length even when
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
            information.AddMagneticTime (TimeCounter);
        }
        void AddBoost()
        {
            if (linearBoost == null) 
            {
                // Only x is boosted, by boostSpeedX (20 by default). Because the instance is built
                // once, later changes to boostSpeedX are not picked up.
                linearBoost = new LinearBoost (new Vector3 (boostSpeedX, 0, 0));
            }

            InteractiveItem.PlayerLinearMover.AddLinearBoost (linearBoost);
        }
        void RemoveBoost()
        {
            InteractiveItem.PlayerLinearMover.RemoveLinearBoost (linearBoost);
        }

    }
}
