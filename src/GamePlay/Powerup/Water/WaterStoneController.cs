/*
 * Timed powerup that, while enabled, fires pooled water bullets from random firing positions at a
 * fixed interval. The bow and firing points are shown only while it is active. Update runs only
 * while the base class keeps the component enabled, which lasts from activation to deactivation.
 */
using UnityEngine;
using GALDETRO.Sound;
using GALDETRO.Pooling;



namespace GALDETRO.GamePlay.Powerup.Water
{
    public class WaterStoneController:PowerupController
    {
        [Header("Sound")]
        [SerializeField]
        AudioClip activeSoundEffect;

        float firingTimeCounter;
        [SerializeField]
        [Space]
        float firingTimeInterval = 0.1f;
        [SerializeField]
        [Space]
        SimplePool bulletPool;
        [SerializeField]
        GameObject magicBow;
        [SerializeField]
        [Space]
        FiringPositionProvider firingPositionProvider;

        #region PowerupController Implementation
        protected override void OnActive ()
        {
            if(activeSoundEffect!=null)
            {
                GALDETRO.Sound.SoundManager.PlayEffect (activeSoundEffect);

            }
            // Resetting to zero makes the first Update after activation fire at once.
            firingTimeCounter = 0;
            magicBow.SetActive (true);
            firingPositionProvider.gameObject.SetActive (true);
         
        }

        protected override void OnDeactive ()
        {
            magicBow.SetActive (false);
            firingPositionProvider.gameObject.SetActive (false);
          
        }

        #endregion


        #region MonoBehaviourFunctions
        void Update()
        {
            // The counter sits at zero for one frame per interval. With 0.1s and 60 fps, a shot
            // fires roughly every sixth frame.
            if (firingTimeCounter == 0) 
            {
                FireBullet ();
            }
            UpdateFiringTimeCounter ();
        }

        void UpdateFiringTimeCounter()
        {
            firingTimeCounter += Time.deltaTime;
            if (firingTimeCounter >= firingTimeInterval) 
            {
                firingTimeCounter = 0;
            }
                
        }
        #endregion
        void FireBullet()
        {
            // When the pool is exhausted this shot is skipped rather than creating a bullet, and
            // the next attempt waits a full interval.
            if (!bulletPool.Available) 
            {
                return;
            }
            WaterBulletController bullet = bulletPool.TakeOne<WaterBulletController> ();
            Vector3 firingPosition = firingPositionProvider.GetFiringPosition ();
            bullet.StartFiring (firingPosition);
        }



    }
}
