/*
 * Runs the pet's bonus-scene state. On entry it clears and pauses the regular road spawner, builds
 * one road segment ahead of the coins dash transform, stops the camera's Y following, starts
 * dashing and turns on both colliders. Leaving the state stops dashing, destroys the segment,
 * resumes spawning and hides the colliders, in that order.
 */
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Pet.Dashing;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.Elements;
using UnityEngine;

namespace GALDETRO.GamePlay.Pet
{
    public class InBonusSceneStateController : PetStateController
    {
        [Header("Dashing control")]
        [SerializeField]
        private ActionCameraController actionCameraController;

        [SerializeField]
        private CoinsDashTransformController coinsDashingController;

        [Header("RoadSegment")]
        [SerializeField]
        private RoadSegmentDataReposity roadSegmentsDataReposity;

        [SerializeField]
        private RoadElementsPool roadElementsPool;

        [SerializeField]
		private Transform coinsDashTransform;

        [Space]
        [SerializeField]
        private RoadSegmentsSpawner roadSegmentsSpawner;

        /// <summary>
        /// Only the latest spawned segment is held, and OnNextState destroys it, so entering the
        /// state must come before leaving it.
        /// </summary>
        private RoadSegmentHandler roadSegmentHandler;

        [SerializeField]
        private float roadSegmentSpawningOffsetX = 12;

        /// <summary>
        /// Spawns the road segment.
        /// </summary>
        private void SpawnRoadSegment()
        {
			// The Vector3 result is stored as a Vector2, so z is dropped: a dash transform at
			// (3,1,0) with offset 12 gives (15,1).
			Vector2 roadSegmentPosition = GetRoadSegmentPosition();

			RoadSegmentData sData = roadSegmentsDataReposity.NextRoadSegmentData();

			roadSegmentHandler = RoadSegmentHandler.CreateRoadSegmentHandler(sData,
			                                                    roadSegmentPosition,
			                                                    roadElementsPool);       
        }

        /// <summary>
        /// Destroies the road segment.
        /// </summary>
        private void DestroyRoadSegment()
        {

			// Uses the handler from the last SpawnRoadSegment; calling this before any spawn finds
			// it null.
			roadSegmentHandler.DestroyRoadSegmentHandler();
        }

		/// <summary>
		/// Gets the road segment position.
		/// </summary>
		/// <returns>The road segment position.</returns>
		private Vector3 GetRoadSegmentPosition()
		{          
			return coinsDashTransform.position + Vector3.right * roadSegmentSpawningOffsetX;
		}

        /// <summary>
        /// Called when [active].
        /// </summary>
        public override void OnActive()
        {
            roadSegmentsSpawner.ClearAllSegmentsAndResetPosition();
            roadSegmentsSpawner.PauseSpawning();
            SpawnRoadSegment();

            actionCameraController.StopFollowingY();

            coinsDashingController.StartDashing();

            ActivateColliders();
        }

        /// <summary>
        /// Activates the colliders.
        /// </summary>
        private void ActivateColliders()
        {
            // The colliders come from PetStateMachine, which hands them to every controller before
            // any state starts.
            this.PlayerCollider.gameObject.SetActive(true);
            this.GreenPowerCollider.gameObject.SetActive(true);
        }

        /// <summary>
        /// Deactivates the colliders.
        /// </summary>
        private void DeactivateColliders()
        {
            this.PlayerCollider.gameObject.SetActive(false);
            this.GreenPowerCollider.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called when [next state].
        /// </summary>
        public override void OnNextState()
        {
            // Stopping dashing first restores the dash transform's saved height.
            this.coinsDashingController.StopDashing();
            DestroyRoadSegment();
            this.roadSegmentsSpawner.ResumeSpawning();

            DeactivateColliders();
        }
    }
}
