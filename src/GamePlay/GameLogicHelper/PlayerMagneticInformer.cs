/*
 * Fires an event once when the player is magnetic and this object lies ahead of the player within
 * a set horizontal distance.
 */
using GALDETRO.GamePlay.Player;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class PlayerMagneticInformer : MonoBehaviour {

        private Transform playerTransform;
        private PlayerInformation playerInformation;

        [SerializeField]
        private float maxEffectiveDistanceX = 5;
        [SerializeField]
        private UnityEvent inMagneticRangeEvent = new UnityEvent();


        private void Awake() {
            // Player references are taken once in Awake, so they must already be set on
            // InteractiveItem when this object wakes.
            playerTransform = InteractiveItem.PlayerTransform;
            playerInformation = InteractiveItem.PlayerInformation;
        }


        private void Update() {
            if (playerInformation.Magnetic && IsInRange()) {
                // Disabling stops further checks, so the event fires only once.
                enabled = false;
                inMagneticRangeEvent.Invoke();
            }
        }


        private bool IsInRange() {
            float distanceX = transform.position.x - playerTransform.position.x;
            // Only objects ahead count: with a limit of 5, a gap of 3 fires, while a gap of -1,
            // behind the player, never does.
            return distanceX >= 0 && distanceX <= maxEffectiveDistanceX;
        }
    }
}
