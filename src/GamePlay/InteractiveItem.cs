/*
 * Lets road objects react when they touch the player or a green power collider, and when code
 * triggers a green-power hit by hand. Shared scene objects such as the player transform, collision
 * handler and progress trackers sit in static properties that another component fills in. Each
 * enabled item adds itself to a static list, so a hit can be applied to every registered item
 * whose x position falls inside a range. A player hit goes to the collision handler, unless the
 * collision kind is None, and then raises a UnityEvent. A green-power hit records an explosion
 * kind, may advance skill and score progress, and raises its own UnityEvent.
 */
using System.Collections.Generic;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Pet;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Powerup;
using GALDETRO.GamePlay.Progress;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay {
    // Do not use awake or start in MonoBehavior
    [DisallowMultipleComponent] [RequireComponent(typeof(BoxCollider2D))]
    public class InteractiveItem : MonoBehaviour {
        // Static Properties
        #region Static Properties

        public static Transform PlayerTransform { get; set; }
        public static Transform PlayerWeakPoint { get; set; }
        public static Transform PowerUpBar { get; set; }
        public static Transform RoadLineTransform { get; set; }
        public static LinearMover PlayerLinearMover { get; set; }
        public static PlayerInformation PlayerInformation { get; set; }
        /// <summary>
        /// The getter is private, so only this class can read the handler it passes player hits to.
        /// </summary>
        public static PlayerCollisionHandler PlayerCollisionHandler { private get; set; }
        public static PowerupControllersManager PowerupControllersManager { get; set; }
        public static PetStateMachine PetStateMachine { get; set; }
        public static SkillFillingProgress SkillFillingProgress { get; set; }
        public static ScoreProgress ScoreProgress { get; set; }

        #endregion

        // Static Actions
        #region Static Actions

        private static bool globallyInitialized = false;

        /// <summary>
        /// Set to true by the global initializer once every static reference has been assigned, and
        /// back to false by ResetStatic.
        /// </summary>
        public static bool GloballyInitialized {
            get { return globallyInitialized; }
            // set only to be told initialize all
            set => globallyInitialized = value;
        }

        #endregion

        // Instances
        #region Object Properties

        [SerializeField] [Header("Collide with player")]
        private PlayerCollisionEvent playerCollisionEvent;

        [SerializeField] private GaldetroEventParameter eventParameter;

        #endregion

        // Object Actions
        #region Object Actions

        private static List<InteractiveItem> instances = new List<InteractiveItem>();

        /// <summary>
        /// Registry of enabled items: OnEnable adds and OnDisable removes, so disabled or pooled
        /// items never receive range-based green power hits.
        /// </summary>
        private static List<InteractiveItem> Instances {
            get { return instances; }
            set => instances = value;
        }

        #endregion

        // Collide Red Power
        #region  Collide Red Power

        [SerializeField] [Space] private UnityEvent CollideWithPlayerEvent = new UnityEvent();

        #endregion

        // Collide Green Power
        #region Collide Green Power

        [SerializeField] [Header("Collide Green Power")] [Space]
        private UnityEvent CollideWithGreenPowerEvent = new UnityEvent();

        [SerializeField] private bool fillSkill;

        [SerializeField] private bool fillScore;

        private static Dictionary<string, int> pr;

        /// <summary>
        /// Only deadly and semi-deadly obstacle kinds count as harmful; pickups and the None kind
        /// do not.
        /// </summary>
        public bool IsHarmful =>
            PlayerCollisionEvent == PlayerCollisionEvent.HitDeadlyObstacle ||
            PlayerCollisionEvent == PlayerCollisionEvent.HitSemiDeadlyObstacle;

        private ExplosionKind explosionKind = ExplosionKind.Common;

        public ExplosionKind ExplosionKind {
            get => explosionKind;
            private set => explosionKind = value;
        }

        public UnityEvent CollideWithGreenPowerEvent1 => CollideWithGreenPowerEvent;

        #endregion

        public PlayerCollisionEvent PlayerCollisionEvent {
            get => playerCollisionEvent;
            set => playerCollisionEvent = value;
        }

        // Triggering
        #region Triggering

        private void OnTriggerEnter2D(Collider2D collision) {
            // The reaction depends only on the other collider's tag; objects with any other tag
            // are ignored.
            switch (collision.tag) {
                case "Player":
                    OnCollideWithPlayer();
                    break;
                case "GreenPower":
                    // The explosion kind comes from the ExplosionKindTag on the green power
                    // object, so it has to be stored before the hit is handled.
                    ExplosionKind = FetchExplosionKind(collision.gameObject);
                    OnCollideWithGreenPower();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Skill and score progress advance only for items that opt in through their inspector
        /// flags. The UnityEvent fires either way.
        /// </summary>
        private void OnCollideWithGreenPower() {
            if (fillSkill) {
                SkillFillingProgress.OnDestroyObstacle();
            }

            if (fillScore) {
                ScoreProgress.OnObstacleDestroyed();
            }

            CollideWithGreenPowerEvent1.Invoke();
        }

        private void OnCollideWithPlayer() {
            // None means no gameplay effect on the player, but the UnityEvent below still fires,
            // for example to play a sound or hide the item.
            if (PlayerCollisionEvent != PlayerCollisionEvent.None) {
                PlayerCollisionHandler.TriggerPlayerCollisionEvent(PlayerCollisionEvent, eventParameter);
            }

            CollideWithPlayerEvent.Invoke();
        }

        #endregion

        // Lifetime
        #region Life time

        private void OnEnable() {
            Instances.Add(this);
        }

        #region CollideWithGreenPower

        /// <summary>
        /// A green power object without an ExplosionKindTag gives the Common kind.
        /// </summary>
        private ExplosionKind FetchExplosionKind(GameObject gameObject) {
            var explosionKindTag = gameObject.GetComponent<ExplosionKindTag>();
            if (explosionKindTag == null) {
                return ExplosionKind.Common;
            }

            return explosionKindTag.ExplosionKind;
        }

        #endregion

        public void OnDisable() {
            Instances.Remove(this);
        }

        #endregion

        // Methods
        #region Methods

        public void TriggerCollidingWithGreenPower(ExplosionKind explosionKind) {
            ExplosionKind = explosionKind;
            OnCollideWithGreenPower();
        }

        public void TriggerCollidingWithGreenPower() {
            TriggerCollidingWithGreenPower(ExplosionKind.Common);
        }

        public void SetExplosionKind(ExplosionKind explosionKind) {
            ExplosionKind = explosionKind;
        }

        #region Static Methods

        /// <summary>
        /// Walks the list from the end so that a handler that disables the current item, and so
        /// removes it from the list, does not shift the items still waiting. Both bounds are
        /// inclusive world x values: with minX 3 and maxX 5, items at x 3, 4 and 5 are hit.
        /// </summary>
        public static void TriggerCollidingWithGreenPower(float minX, float maxX,
            ExplosionKind explosionKind) {
            for (var i = Instances.Count - 1; i >= 0; i--) {
                var interactiveItem = instances[i];
                if (interactiveItem.transform.position.x >= minX) {
                    if (interactiveItem.transform.position.x <= maxX) {
                        interactiveItem.SetExplosionKind(explosionKind);
                        interactiveItem.OnCollideWithGreenPower();
                    }
                }
            }
        }

        /// <summary>
        /// Offsets are added to the player's current world x, so with the player at x 20 the range
        /// -2..10 becomes 18..30. PlayerTransform must be assigned before this is called.
        /// </summary>
        public static void TriggerCollidingWithGreenPowerRelativeToPlayer(float minX, float maxX,
            ExplosionKind explosionKind) {
            var minXAbsolute = PlayerTransform.position.x + minX;
            var maxXAbsolute = PlayerTransform.position.x + maxX;

            TriggerCollidingWithGreenPower(minXAbsolute, maxXAbsolute, explosionKind);
        }

        /// <summary>
        /// Hits items from 2 units behind the player to 10 units ahead of it.
        /// </summary>
        public static void TriggerCollidingWithGreenPowerDefault(ExplosionKind explosionKind) {
            TriggerCollidingWithGreenPowerRelativeToPlayer(-2f, 10f, explosionKind);
        }

        /// <summary>
        /// Clears the initialization flag and the registry, so items left over from an earlier
        /// scene are not hit by later range calls.
        /// </summary>
        public static void ResetStatic() {
            GloballyInitialized = false;
            Instances.Clear();
        }

        #endregion

        #endregion
    }
}
