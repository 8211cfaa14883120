using GALDETRO.Animation;
using UnityEngine;

namespace GALDETRO.GamePlay.Pet
{
    /// <summary>
    /// Base class for objects controlling a pet state.
    /// </summary>
    public abstract class PetStateController : MonoBehaviour
    {
        /// <summary>
        /// Gets or sets the reference to PetStateMachine to call NextState() method.
        /// </summary>
        public PetStateMachine PetStateMachine { private get; set; }

        /// <summary>
        /// Gets or sets the reference to the GameObject managed by the derived class.
        /// </summary>
        public GameObject PetGameObject { get; set; }

        /// <summary>
        /// Gets or sets the reference to the pet animation controller.
        /// </summary>
        public AnimationController PetAnimationController { get; set; }

        /// <summary>
        /// Gets or sets the reference to the player collider.
        /// </summary>
        public Collider2D PlayerCollider { get; set; }

        /// <summary>
        /// Gets or sets the reference to the green power collider.
        /// </summary>
        public Collider2D GreenPowerCollider { get; set; }

        /// <summary>
        /// Jumps to the next state of the state machine.
        /// </summary>
        protected void NextState()
        {
            // Requires PetStateMachine to be set, which PetStateMachine does for its listed
            // controllers.
            this.PetStateMachine.NextState();
        }

        /// <summary>
        /// Initialize this instance. Will be called when the pet is summoned.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Called when the state machine jumps to this state.
        /// </summary>
        public virtual void OnActive()
        {
        }

        /// <summary>
        /// Called when the state machine leaves this state.
        /// </summary>
        public virtual void OnNextState()
        {
        }
    }
}
