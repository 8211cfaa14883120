/*
 * Collects the PowerupController on each direct child at Awake, keyed by its kind, and routes
 * activation requests to the matching controller, either immediately or after a delay. It can also
 * force every controller to end. Only direct children are scanned, and each kind may appear once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.GamePlay.Player;

namespace GALDETRO.GamePlay.Powerup
{
    public class PowerupControllersManager:MonoBehaviour
    {
        /// <summary>
        /// Any kind without a controller makes the indexers below throw KeyNotFoundException.
        /// </summary>
        Dictionary<PowerupKind,PowerupController> powerupControllers=new Dictionary<PowerupKind,PowerupController>();


        #region MonoBehaviourFunctions
        void Awake()
        {
            FindPowerupControllers ();
        }
        #endregion 
        #region PublicMethods
        public void ActivePowerup(PowerupKind powerupKind,float duration)
        {
            powerupControllers [powerupKind].Activate (duration);

        }
        /// <summary>
        /// The wait runs as a coroutine on this manager, so it uses scaled time and is dropped if
        /// this GameObject is deactivated first.
        /// </summary>
        public void ActivePowerup(PowerupKind powerupKind,float duration,float delayTime)
        {
            StartCoroutine (ActivatePowerupWithDelayTime (powerupKind,duration,delayTime));

        }
        /// <summary>
        /// Each controller only zeroes its counter, so every active powerup finishes on its timer
        /// coroutine's next frame.
        /// </summary>
        public void DeactiveAllPowerup()
        {
            foreach(PowerupKind kind in powerupControllers.Keys)
            {
                powerupControllers [kind].ForceDeactive ();
            }
        }
        IEnumerator ActivatePowerupWithDelayTime(PowerupKind powerupKind,float duration,float delayTime)
        {

             yield return new WaitForSeconds(delayTime); 
            powerupControllers [powerupKind].Activate (duration);

        }
        #endregion
        void FindPowerupControllers()
        {
            PowerupController powerupController=null;
            foreach(Transform child in transform)
            {

                powerupController=child.GetComponent<PowerupController>();
                if(powerupController!=null)
                {
                AddController (powerupController);
                }

            }
        }
        void AddController(PowerupController powerupController)
        {
            // Dictionary.Add throws when a second child carries a controller of the same kind.
            powerupControllers.Add (powerupController.PowerupKind, powerupController);

        }
    }
}
