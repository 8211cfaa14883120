/*
 * Base for timed powerups. Activate starts or extends a countdown, a coroutine started on each
 * enable lowers it every frame, and reaching zero runs Deactivate, which hands cleanup to the
 * subclass. Subclasses supply OnActive and OnDeactive and may override OnAddMoreTime. When
 * preventSkillFilling is set, activation raises the shared SkillFillingProgress.PreventFilling
 * count by one and deactivation lowers it by one, so overlapping powerups stack their blocks.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GALDETRO.GamePlay.Progress;



namespace GALDETRO.GamePlay.Powerup
{
    public abstract class PowerupController :MonoBehaviour 
    {
        #region SerializeFields
        [SerializeField]
        PowerupKind powerupKind;
        [SerializeField]
        bool preventSkillFilling=false;
        [SerializeField]
        SkillFillingProgress skillFillingProgress;
        #endregion
        #region Private Fields
        /// <summary>
        /// Seconds left in the current activation. The coroutine lowers it, and ForceDeactive
        /// forces it to zero.
        /// </summary>
        float timeCounter;
        bool active;
        #endregion
        #region Public Properties
        public float TimeCounter
        {
            get
            {
                return timeCounter;
            }
            private set
            {
                timeCounter = value;
            }
        }
        public PowerupKind PowerupKind
        {
            get
            {
                return powerupKind;
            }          
        }
        public bool PreventSkillFilling
        {
            get
            {
                return preventSkillFilling;
            }
        }
        public SkillFillingProgress SkillFillingProgress
        {
            get
            {
                return skillFillingProgress;
            }
        }
        public bool Active
        {
            get
            {
                return active;
            }
            private set
            {
                active = value;
            }
        }
        #endregion
        #region MonoBehaviourFunctions
        /// <summary>
        /// Turning the component off here keeps OnEnable and its timer coroutine from running until
        /// Activate enables it.
        /// </summary>
        public void Awake()
        {
            if (!Active) 
            {
                enabled = false;
            }
        }
        public void OnEnable()
        {
            // Each enable starts a new timer coroutine; disabling the behaviour does not stop it,
            // so the loop ends itself after Deactivate.
            StartCoroutine (TimeCounterUpdate ());
        }
        #endregion

        #region PublicMethods
        public void Activate(float duration)
        {
            // An active powerup is only extended: the longer duration wins. For example, 3s left
            // and a 5s pickup give 5s plus OnAddMoreTime, while a 2s pickup changes nothing.
            if (Active)
            {
                if (duration > TimeCounter)
                {
                    TimeCounter = duration;
                    OnAddMoreTime();
                }
            } 
            else 
            {
                // A fresh start sets the counter and flag before enabling.
                TimeCounter = duration;
                Active = true;
                  // Enabling runs OnEnable synchronously, which starts the timer coroutine. Its
                  // first yield defers the Active check to the next frame.
                  enabled = true;
                IncreasePreventingSkillFilling ();
                OnActive();
            }

        }

        void IncreasePreventingSkillFilling()
        {
            if (PreventSkillFilling) 
            {
                // PreventFilling works as a count of blockers, so each increment here is matched
                // by the decrement in Deactivate for the same controller.
                SkillFillingProgress.PreventFilling++;
            }
        }

        void DecreasePreventingSkillFilling()
        {
            if (PreventSkillFilling) 
            {
                SkillFillingProgress.PreventFilling--;
            }
        }

        /// <summary>
        /// Called only from the timer coroutine once the counter reaches zero. It clears state,
        /// disables the component so Update-driven subclasses stop, releases the skill-filling
        /// block and lets the subclass clean up.
        /// </summary>
        void Deactivate()
        {
            TimeCounter = 0;
            Active = false;
            enabled = false;
            DecreasePreventingSkillFilling ();
            OnDeactive();
        }
        //Then Active will be trigger off, OnDeactive too
        public void ForceDeactive()
        {
            // Only the counter changes here. Deactivate and OnDeactive run on the coroutine's next
            // frame, not during this call, and an inactive powerup is left untouched.
            if (Active) 
            {
                TimeCounter = 0;
            }
        }
        #endregion
        #region FunctionsForChildren
        protected abstract void OnActive ();
        protected abstract void OnDeactive();
        /// <summary>
        /// Called when Activate lengthens an already active powerup. The default does nothing.
        /// </summary>
        protected virtual void OnAddMoreTime ()
        {
            
        }
        #endregion

        IEnumerator TimeCounterUpdate()
        {
            // Skips the frame in which the component was enabled.
            yield return null;

            while (Active) 
            {
                if (TimeCounter > 0) 
                {
                    TimeCounter -= Time.deltaTime;
                    // Clamps to exactly zero so the equality test below catches an overshoot. For
                    // example, 0.01s left minus a 0.016s frame gives 0.
                    if (TimeCounter <= 0)
                    {
                        TimeCounter = 0;
                    }
                }


                // A zero counter, whether from the countdown or ForceDeactive, ends both the
                // powerup and this coroutine.
                if (TimeCounter == 0 && Active) 
                {
                    Deactivate ();
                    yield break;
                }                    
                yield return null;
            }

        }
    }
}
