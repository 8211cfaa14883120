/*
 * Sums distance increments from events and reports the total truncated to a whole number, so 12.7
 * reads as 12.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Progress {
    public class DistanceProgress : MonoBehaviour {

        private float distance;

        public int Distance {
            get {
                return (int)distance;
            }
        }



        public void OnUpdateDistance(GaldetroEventParameter p) {
            distance += p.Float;
        }
    }
}
