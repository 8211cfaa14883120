using UnityEngine;

namespace GALDETRO.GamePlay.Player {
    /// <summary>
    /// The player's powerup timers, which run down in scaled time, and its one-time immortality
    /// charges. The green-power object is active while green-power time is left.
    /// </summary>
    public class PlayerInformation : MonoBehaviour {

        [SerializeField]
        private GameObject greenPowerObject;

        private float greenPowerTime;
        private float immortalTime;
        private float magneticTime;
        private int oneTimeImmortality;


        public bool Magnetic {
            get {
                return magneticTime > 0;
            }
        }

        public float ImmortalTime {
            get {
                return immortalTime;
            }
        }

        /// <summary>
        /// Immortal while immortal time or a one-time charge is left.
        /// </summary>
        public bool Immortal {
            get {
                return immortalTime > 0 || oneTimeImmortality > 0;
            }
        }



        public void AddGreenPowerTime(float time) {
            greenPowerTime += time;
            UpdateGreenPowerObject();
        }

        public void AddImmortalTime(float time) {
            immortalTime += time;
        }

        public void AddMagneticTime(float time) {
            magneticTime += time;
        }

        public void AddOneTimeImmortality() {
            oneTimeImmortality++;
        }

        public void DecreaseOneTimeImmortality() {
            if (oneTimeImmortality > 0) {
                oneTimeImmortality--;
            }
        }



        private void Update() {
            greenPowerTime = RunDown(greenPowerTime);
            immortalTime = RunDown(immortalTime);
            magneticTime = RunDown(magneticTime);
            UpdateGreenPowerObject();
        }

        private float RunDown(float time) {
            return Mathf.Max(0f, time - Time.deltaTime);
        }

        private void UpdateGreenPowerObject() {
            greenPowerObject.SetActive(greenPowerTime > 0);
        }
    }
}
