/*
 * Adds up coin values received from hit events and reports them as a whole count, either plain or
 * with the player's level bonus.
 */
using UnityEngine;
using GALDETRO.GamePlay.Progress;

namespace GALDETRO.GamePlay.Progress {
    public class CoinProgress : MonoBehaviour {

        private float coins;

        public int Coins {
            get {
                // The cast truncates, so 2.9 collected coins count as 2.
                return (int)coins;
            }
        }

        public int FinalCoins {
            get {
                int playerLevel = GameSetting.CurrentSetting.PlayerLevel;
                // The bonus is worked out from the truncated count and the current setting's
                // player level, then added on top of that count.
                return GameSetting.CurrentSetting.PlayerPrototype.GetBonusCoins(Coins, playerLevel) + Coins;
            }
        }


        public void OnHitCoin(GaldetroEventParameter p) {
            coins += p.Float;
        }
    }
}
