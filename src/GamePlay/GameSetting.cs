/*
 * Holds one game session's settings as a Unity asset: game mode, story id, road segment scene
 * group, start speed, player prototype and level, the road element pooling table, story length,
 * background music and whether coins are saved. The static CurrentSetting slot lets other code
 * publish one instance for the rest of the game to read. Timing values for power-ups and abilities
 * are not stored here; they are asked of the player prototype, with the player level stored here
 * passed in.
 */
using System;
using System.Collections.Generic;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.Elements;
using UnityEngine;

namespace GALDETRO.GamePlay {
    [CreateAssetMenu]
    public class GameSetting : ScriptableObject {
        // Singleton

        private static GameSetting _currentSetting = null;

        /// <summary>
        /// Nothing in this class assigns the slot, so it stays null until other code sets it.
        /// </summary>
        public static GameSetting CurrentSetting {
            get { return _currentSetting; }
            set { _currentSetting = value; }
        }

        [SerializeField] [Header("Game mode")]
        private GameMode gameMode;

        [SerializeField] private int storyId;

        public GameMode GameMode {
            get => gameMode;
            set => gameMode = value;
        }

        public int StoryId {
            get => storyId;
            set => storyId = value;
        }

        [SerializeField] private RoadSegmentsSceneGroup roadSegmentsSceneGroup;

        // Game

        [SerializeField] private float initialSpeed = 6f;

        [SerializeField] [Header("Player")] private PlayerPrototype playerPrototype;

        [SerializeField] [Range(0f, 200f)] private int playerLevel;

        [SerializeField] [Header("Elelemnts pooling instruction")]
        private RoadElementPoolingInstruction roadElementPoolingInstruction;

        [Header("Other")] [SerializeField] private float storyLength;

        [Header("Background music")] [SerializeField]
        private List<AudioClip> backgroundMusic = new List<AudioClip>();

        [SerializeField] [Header("Progress")] private bool saveCoins = true;

        public int PlayerLevel {
            get => playerLevel;
            set => playerLevel = value;
        }

        public PlayerPrototype PlayerPrototype {
            get => playerPrototype;
            set => playerPrototype = value;
        }

        /// <summary>
        /// Only a missing player prototype makes the setting invalid; every other field may be
        /// empty.
        /// </summary>
        public bool IsValid {
            get {
                if (PlayerPrototype == null) {
                    return false;
                }

                return true;
            }
        }

        public RoadSegmentsSceneGroup RoadSegmentsSceneGroup => roadSegmentsSceneGroup;

        public float InitialSpeed => initialSpeed;

        public bool SaveCoins => saveCoins;

        public float StoryLength => storyLength;

        /// <summary>
        /// Returns null when the list is empty. Otherwise the int overload of
        /// UnityEngine.Random.Range excludes its upper bound, so with three clips the index is 0, 1
        /// or 2.
        /// </summary>
        public AudioClip GetRandomBackgroundMusic() {
            if (backgroundMusic.Count == 0) {
                return null;
            }

            var index = UnityEngine.Random.Range(0, backgroundMusic.Count);
            return backgroundMusic[index];
        }

        /// <summary>
        /// Hands out the pooling instruction object's own dictionary, so callers read the table
        /// that object keeps.
        /// </summary>
        public Dictionary<int, int> RoadElementPoolingInstruction =>
            roadElementPoolingInstruction.PoolingInstruction;


        /// <summary>
        /// Power-up duration comes from the player prototype for the current PlayerLevel, so
        /// changing PlayerLevel changes later results.
        /// </summary>
        public float GetItemEffectiveTime(Powerup.PowerupKind powerupKind) {
            return playerPrototype.GetItemEffectiveTime(powerupKind, PlayerLevel);
        }

        public float GetAbilityEffectiveTime() {
            return playerPrototype.GetAbilityEffectiveTime(PlayerLevel);
        }


        /// <summary>
        /// Inspector context menu command that asks the pooling instruction object to fill itself
        /// with its generated data.
        /// </summary>
        [ContextMenu("Create Dumb Pooling Instruction")]
        private void CreateDumbPoolingInstruction() {
            roadElementPoolingInstruction.CreateDumbData();
        }
    }
}
