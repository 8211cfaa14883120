/*
 * Lets a caller change the player's horizontal speed by writing the original X component of the
 * assigned LinearMover's velocity.
 */
using UnityEngine;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Movement;
using GALDETRO.DevTool.Helper;

namespace GALDETRO.DevTool{
	public class GamePlayHacker: MonoBehaviour {
		[SerializeField] private Collider2D playerCollider;
		[SerializeField] private LinearMover playerMovement;

		public void SetPlayerSpeed(float speed){
			playerMovement.Velocity.SetOriginalX(speed);
		}
	}
}
