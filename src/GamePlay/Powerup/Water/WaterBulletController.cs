/*
 * Pooled projectile placed at a given point with an x velocity equal to the player's current x
 * speed plus a fixed offset. It finishes when it touches a harmful interactive item or when its x
 * distance from the player reaches exitDistance. Finishing returns it to its pool, or destroys it
 * when it has none.
 */
using UnityEngine;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.Pooling;


namespace GALDETRO.GamePlay.Powerup.Water
{
    [RequireComponent(typeof(LinearMover))]
    public class WaterBulletController:RecyclableObject
    {
        [SerializeField]
        float speedRelativeToPlayer=10;
        [SerializeField]
        float exitDistance=10;


        /// <summary>
        /// Set in the physics trigger callback and acted on in the next Update, so finishing
        /// happens outside the collision callback.
        /// </summary>
        bool exitFlag;
        LinearMover linearMover;


        #region MonoBehaviourFunctions
       void Awake()
       {
            CacheComponents ();
        }
        void CacheComponents()
        {
            linearMover = GetComponent<LinearMover> (); 
        }
        void Update()
        {
            if(exitFlag || OffRange())
            {
                Finish ();
            }
        }
        #endregion

        public void StartFiring(Vector3 position)
        {
            transform.position = position;
            // Speed is relative to the player. For example, a player at 8 units/s plus the default
            // 10 gives 18, so the bullet pulls ahead at 10 units/s.
            linearMover.Velocity.SetOriginalX (InteractiveItem.PlayerLinearMover.Velocity.EffectiveVector.x + speedRelativeToPlayer);
        }

        public void OnTriggerEnter2D(Collider2D collision)
        {
            if (IsHarmfulObject (collision.gameObject)) 
            {
                exitFlag = true;
            }
        }

        bool IsHarmfulObject(GameObject checkingObject)
        {
            // Also searches the hit object's children, so a collider placed above the
            // InteractiveItem in the hierarchy still counts.
            InteractiveItem interactiveItem = checkingObject.transform.GetComponentInChildren<InteractiveItem> ();
            if (interactiveItem == null) 
            {
                return false;
            }
            return interactiveItem.IsHarmful;
        }

        bool OffRange()
        {
            return (DistanceToPlayer () >= exitDistance); 
        }

        float DistanceToPlayer()
        {
           // Only the x gap counts. For example, a player at x=5 and a bullet at x=15 gives 10,
           // which meets the default exitDistance.
           return Mathf.Abs (InteractiveItem.PlayerTransform.position.x - transform.position.x);              
        }

        void Finish()
        {
           
            if(Pool==null)
            {
                Destroy (gameObject);
            }
            else
            {
                Recycle();     
            }

        }
        void Recycle()
        {
            // Clears the hit flag so a reused bullet does not finish on its first frame after
            // being taken from the pool again.
            exitFlag = false;
            Pool.ReAddRecylableObject (this);
        }
    }
}
