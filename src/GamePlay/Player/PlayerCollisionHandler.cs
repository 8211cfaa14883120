using System;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.Player {
    /// <summary>
    /// Raises the event of each collision kind that InteractiveItems report. Harmful kinds are not
    /// raised while the player is immortal.
    /// </summary>
    public class PlayerCollisionHandler : MonoBehaviour {

        /// <summary>
        /// Unity serializes only non-generic event classes.
        /// </summary>
        [Serializable]
        public class ParameterEvent : UnityEvent<GaldetroEventParameter> {
        }

        [SerializeField]
        private PlayerInformation playerInformation;

        [Header("Events")]
        [SerializeField]
        private ParameterEvent hitCoinEvent = new ParameterEvent();

        [SerializeField]
        private UnityEvent hitDeadlyObstacleEvent = new UnityEvent();

        [SerializeField]
        private UnityEvent hitSemiDeadlyObstacleEvent = new UnityEvent();



        public void TriggerPlayerCollisionEvent(PlayerCollisionEvent playerCollisionEvent, GaldetroEventParameter eventParameter) {
            switch (playerCollisionEvent) {
                case PlayerCollisionEvent.HitCoin:
                    hitCoinEvent.Invoke(eventParameter);
                    break;
                case PlayerCollisionEvent.HitDeadlyObstacle:
                    if (!SparedByImmortality()) {
                        hitDeadlyObstacleEvent.Invoke();
                    }
                    break;
                case PlayerCollisionEvent.HitSemiDeadlyObstacle:
                    if (!SparedByImmortality()) {
                        hitSemiDeadlyObstacleEvent.Invoke();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Immortal time spares a hit for free; without it, the hit uses up a one-time charge.
        /// </summary>
        private bool SparedByImmortality() {
            if (!playerInformation.Immortal) {
                return false;
            }

            if (playerInformation.ImmortalTime <= 0) {
                playerInformation.DecreaseOneTimeImmortality();
            }

            return true;
        }
    }
}
