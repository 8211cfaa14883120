/*
 * Starts one powerup kind through the shared powerup manager after delayTime seconds. The duration
 * comes from the current game settings, either the player's ability time or the item time for that
 * kind.
 */
using UnityEngine;
using GALDETRO.GamePlay.Player;


namespace GALDETRO.GamePlay.Powerup
{
    public class PowerupActivator:MonoBehaviour
    {

        [SerializeField]
        PowerupKind powerupKind;
        [SerializeField]
        [Space]
        bool usePlayerAbilityTime;
        [SerializeField]
        float delayTime = 0.5f;


        #region PublicMethods
        public PowerupKind PowerupKind
        {
            get
            {
                return powerupKind;
            }
            set
            {
                powerupKind = value;
            }
        }
        public void Activate()
        {            
            // The three-argument overload runs the activation in a coroutine, so the powerup
            // starts delayTime seconds (0.5 by default) after this call.
            InteractiveItem.PowerupControllersManager.ActivePowerup(PowerupKind, GetDuration(),delayTime);
        }
        #endregion
        float GetDuration()
        {
            if (usePlayerAbilityTime) 
            {
                return GameSetting.CurrentSetting.GetAbilityEffectiveTime ();
            }
            return GameSetting.CurrentSetting.GetItemEffectiveTime (PowerupKind);
        }
    }
}
