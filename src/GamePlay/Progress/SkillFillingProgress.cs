/*
 * Fills a skill gauge from 0 to 1 as coins are hit and obstacles are destroyed, unless filling is
 * blocked, and empties it on request.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Progress {
    public class SkillFillingProgress : MonoBehaviour {

        /// <summary>
        /// Any non-zero value blocks filling; only 0 lets it happen.
        /// </summary>
        private int preventFilling = 0;
        private float filling;

        [SerializeField]
        private float fillingPerCoin = 0.01f;
        [SerializeField]
        private float fillingPerDestroyedObstacle = 0.01f;


        public float Filling {
            get {
                return filling;
            }
        }

        public int PreventFilling {
            get {
                return preventFilling;
            }
            set {
                preventFilling = value;
            }
        }



        public void OnHitCoin(GaldetroEventParameter p) {
            Fill(fillingPerCoin);
        }


        public void OnDestroyObstacle() {
            Fill(fillingPerDestroyedObstacle);
            Debug.Log("Filled skill, final value: " + Filling);
        }



        private void Fill(float amount) {
            if (PreventFilling != 0) {
                return;
            }

            filling += amount;
            // Capped at 1: at 0.995, a coin worth 0.01 gives 1, not 1.005.
            if (filling > 1f) {
                filling = 1f;
            }
        }

        public void Empty() {
            // Resets only the gauge; the blocking value stays as it is.
            filling = 0;
        }
    }
}
