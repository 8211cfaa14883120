using GALDETRO.Animation;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.Pet
{
    /// <summary>
    /// A simple state machine for controlling a pet's behavior.
    /// </summary>
    public class PetStateMachine : MonoBehaviour
    {
        [SerializeField]
        private List<PetStateController> stateControllers = new List<PetStateController>();

        [Space]
        [SerializeField]
        private PetStateController stateHandlingPlayerDead;

        [Header("Support components")]
        [SerializeField]
        private AnimationController petAnimationController;

        [SerializeField]
        private Collider2D playerCollider;

        [SerializeField]
        private Collider2D greenPowerCollider;

        private int currentState;

        private PetStateController currentController;

        private int stateHandlingPlayerDeadId;

        bool sleepingFlag;

        private void Start()
        {
            // Controllers are wired before the dead-state index is looked up and the pet is
            // hidden.
            CheckControllerSufficiency();
            InitializeControllers();
            GetStateHandlingPlayerDeadId();
            Sleep();
        }

        /// <summary>
        /// Gets the state handling player dead's index in stateControllers.
        /// </summary>
        private void GetStateHandlingPlayerDeadId()
        {
            // -1 if that controller is not in the list.
            this.stateHandlingPlayerDeadId = stateControllers.IndexOf(stateHandlingPlayerDead);
        }

        /// <summary>
        /// Checks the controller sufficiency.
        /// </summary>
        private void CheckControllerSufficiency()
        {
        }

        /// <summary>
        /// Initializes all controllers.
        /// </summary>
        private void InitializeControllers()
        {
            // Injects shared references before each Initialize, so Initialize can use them.
            foreach (var controller in stateControllers)
            {
                controller.PetGameObject = this.gameObject;
                controller.PetStateMachine = this;
                controller.PetAnimationController = this.petAnimationController;
                controller.PlayerCollider = this.playerCollider;
                controller.GreenPowerCollider = this.greenPowerCollider;
                controller.Initialize();
            }
        }

        /// <summary>
        /// Changes the current state.
        /// </summary>
        /// <param name="state">Int value of PetState.</param>
        private void SetState(int state)
        {
            this.currentState = state;
            // State must be a valid index into stateControllers.
            currentController = stateControllers[state];
            currentController.gameObject.SetActive(true);
            currentController.OnActive();
        }

        /// <summary>
        /// Changes the current state to the next state.
        /// </summary>
        public void NextState()
        {
            if (currentController != null)
            {
                // Deactivated before OnNextState, so that callback runs on an inactive object.
                currentController.gameObject.SetActive(false);
                currentController.OnNextState();
            }

            // Past the last state the machine sleeps and hides the pet.
            if (currentState == stateControllers.Count - 1)
            {
                Sleep();
            }
            else
            {
                SetState(currentState + 1);
            }
        }

        /// <summary>
        /// Starts the summoning sequence of a pet.
        /// </summary>
        public void StartSummoning()
        {
            ShowThePet();
            // Starts from the first state whatever state was current.
            this.SetState(0);
            sleepingFlag = false;
        }

        /// <summary>
        /// Will be called when the player is dead.
        /// </summary>
        public void OnPlayerDead()
        {
            if (!sleepingFlag) // not be sleeping
            {
                // Leaves the current controller as NextState does, then jumps there.
                if (currentState != stateHandlingPlayerDeadId)// not already in death state
                {
                    currentController.gameObject.SetActive(false);
                    currentController.OnNextState();
                    this.SetState(stateHandlingPlayerDeadId);
                }
            }
        }

        /// <summary>
        /// Resets the state machine. hides the pet.
        /// </summary>
        private void Sleep()
        {
            foreach (var controller in stateControllers)
            {
                controller.gameObject.SetActive(false);
            }

            currentController = null;
            // -1 marks no active state, so NextState would then go to state 0.
            this.currentState = -1;
            HideThePet();

            sleepingFlag = true;
        }

        /// <summary>
        /// Hides the GameObject managed by this pet controller.
        /// </summary>
        private void HideThePet()
        {
            petAnimationController.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the GameObject managed by this pet controller.
        /// </summary>
        private void ShowThePet()
        {
            petAnimationController.gameObject.SetActive(true);
        }
    }
}
