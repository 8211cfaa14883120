using UnityEngine;

namespace GALDETRO.GamePlay.Tutorial {
    /// <summary>
    /// Turns the game's tap buttons on or off when its object is enabled. The ability tap works
    /// only when the ability button is on and not locked.
    /// </summary>
    public class TutorialButtonsActivationRoadLineItem : MonoBehaviour {

        [SerializeField]
        private bool abilityButton = true;
        [SerializeField]
        private bool downButton = true;
        [SerializeField]
        private bool upButton = true;
        [SerializeField]
        private bool abilityLock = true;


        public bool AbilityButton {
            get {
                return abilityButton;
            }
            set {
                abilityButton = value;
            }
        }

        public bool DownButton {
            get {
                return downButton;
            }
            set {
                downButton = value;
            }
        }

        public bool UpButton {
            get {
                return upButton;
            }
            set {
                upButton = value;
            }
        }

        public bool AbilityLock {
            get {
                return abilityLock;
            }
            set {
                abilityLock = value;
            }
        }


        private void OnEnable() {
            GameInput.Current.ActiveTapPowerup = AbilityButton && !AbilityLock;
            GameInput.Current.ActiveTapDown = DownButton;
            GameInput.Current.ActiveTapUp = UpButton;
        }
    }
}
