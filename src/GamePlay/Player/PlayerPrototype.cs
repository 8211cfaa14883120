using GALDETRO.GamePlay.Powerup;
using UnityEngine;

namespace GALDETRO.GamePlay.Player {
    /// <summary>
    /// A playable character: its ability and how its times and bonuses grow with the player
    /// level, each a base value plus a step per level.
    /// </summary>
    [CreateAssetMenu]
    public class PlayerPrototype : ScriptableObject {

        [SerializeField]
        private PowerupKind ability;

        [Header("Ability")]
        [SerializeField]
        private float abilityTime = 5f;
        [SerializeField]
        private float abilityTimePerLevel = 0.1f;

        [Header("Item time by powerup kind")]
        [SerializeField]
        private float waterItemTime = 5f;
        [SerializeField]
        private float windItemTime = 5f;
        [SerializeField]
        private float thunderItemTime = 5f;
        [SerializeField]
        private float sandItemTime = 5f;
        [SerializeField]
        private float itemTimePerLevel = 0.05f;

        [Header("Bonus, as a fraction of the session's score or coins")]
        [SerializeField]
        private float bonusScoreRate = 0f;
        [SerializeField]
        private float bonusScoreRatePerLevel = 0.01f;
        [SerializeField]
        private float bonusCoinsRate = 0f;
        [SerializeField]
        private float bonusCoinsRatePerLevel = 0.01f;


        public PowerupKind Ability {
            get {
                return ability;
            }
        }



        public float GetAbilityEffectiveTime(int level) {
            return abilityTime + abilityTimePerLevel * level;
        }

        public float GetItemEffectiveTime(PowerupKind powerupKind, int level) {
            return GetItemTime(powerupKind) + itemTimePerLevel * level;
        }

        /// <summary>
        /// Truncated, so for example 10% of 95 gives 9.
        /// </summary>
        public int GetBonusScore(int score, int level) {
            return (int)(score * (bonusScoreRate + bonusScoreRatePerLevel * level));
        }

        public int GetBonusCoins(int coins, int level) {
            return (int)(coins * (bonusCoinsRate + bonusCoinsRatePerLevel * level));
        }



        private float GetItemTime(PowerupKind powerupKind) {
            switch (powerupKind) {
                case PowerupKind.Water:
                    return waterItemTime;
                case PowerupKind.Wind:
                    return windItemTime;
                case PowerupKind.Thunder:
                    return thunderItemTime;
                default:
                    return sandItemTime;
            }
        }
    }
}
