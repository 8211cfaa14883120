/*
 * Copies scene references from its inspector fields into InteractiveItem's static properties when
 * it wakes, so every interactive item can reach the player, the pet, the power-up managers and the
 * progress trackers without references of its own. GloballyInitialized is set only after all
 * assignments, so code that checks the flag sees a complete set. One of these should exist in a
 * scene before items that depend on the statics start handling collisions.
 */
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Pet;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Powerup;
using GALDETRO.GamePlay.Progress;
using UnityEngine;

namespace GALDETRO.GamePlay {
    public class InteractiveItemGlobalInitializer : MonoBehaviour {
        [Header("Transform")] [SerializeField] private Transform playerTransform;
        [SerializeField] private Transform playerWeakPoint;
        [SerializeField] private Transform powerUpBar;
        [SerializeField] private Transform roadLineTransform;

        [Header("Player scripting handling")] [SerializeField]
        private PlayerInformation playerInformation;

        [SerializeField] private PlayerCollisionHandler playerCollisionHandler;
        [SerializeField] private LinearMover playerLinearMover;

        [Header("Pet")] [SerializeField] private PetStateMachine petStateMachine;

        [Header("Powerup")] [SerializeField] private PowerupControllersManager powerupControllersManager;

        [Header("Other")] [SerializeField] private SkillFillingProgress skillFillingProgress;
        [SerializeField] private ScoreProgress scoreProgress;

        private void Awake() {
            InteractiveItem.PlayerTransform = playerTransform;
            InteractiveItem.PlayerWeakPoint = playerWeakPoint;
            InteractiveItem.PowerUpBar = powerUpBar;
            InteractiveItem.RoadLineTransform = roadLineTransform;
            InteractiveItem.PlayerInformation = playerInformation;
            InteractiveItem.PlayerCollisionHandler = playerCollisionHandler;
            InteractiveItem.PlayerLinearMover = playerLinearMover;
            InteractiveItem.PetStateMachine = petStateMachine;
            InteractiveItem.PowerupControllersManager = powerupControllersManager;
            InteractiveItem.SkillFillingProgress = skillFillingProgress;
            InteractiveItem.ScoreProgress = scoreProgress;

            // Set last, so the flag never reports success while some references are still
            // unassigned.
            InteractiveItem.GloballyInitialized = true;
        }
    }
}
