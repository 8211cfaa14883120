/*
 * On Awake, sets the sibling PowerupActivator's kind to the current player prototype's ability.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Powerup
{
    [RequireComponent(typeof(PowerupActivator))]
    public class SetPlayerAbilityForActivator:MonoBehaviour
    {
        void Awake()
        {
            GetComponent<PowerupActivator> ().PowerupKind = GameSetting.CurrentSetting.PlayerPrototype.Ability;
        }
    }
}
