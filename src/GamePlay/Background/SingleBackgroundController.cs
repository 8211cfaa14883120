/*
 * Wires a single fixed background to the follower in Awake, then initializes it and shows it.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    public class SingleBackgroundController : MonoBehaviour
    {
        [SerializeField] BackgroundController backgroundController;
        [SerializeField] BackgroundFollower backgroundFollower;

        void Awake()
        {
            this.backgroundFollower.BackgroundController = this.backgroundController;
            this.backgroundController.Initialize();
            // Activate sets the background's flag as well as enabling it, so the background's own
            // Awake does not hide it.
            this.backgroundController.Activate();
        }
    }
}
