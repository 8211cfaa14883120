/*
 * Sets the vertical position of an orthographic camera by how far the bottom edge of its view lies
 * above the road line, and switches vertical following by an ObjectFollowerSimple on the camera on
 * and off. The bottom-to-road distance and the camera y convert both ways using the orthographic
 * size and the road line's y. On Awake the camera is placed at the stored initial distance; editor
 * context menus can capture the current distance as the initial one or move the camera back to it.
 */
using GALDETRO.GamePlay.RoadLine;
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    [RequireComponent(typeof(Camera))]
    public class ActionCameraController : MonoBehaviour {
        [SerializeField] private new Camera camera;
        [SerializeField] private RoadLineController roadLine;

        [SerializeField] [Space] private float initialBottomToRoadLine;

        private ObjectFollower objectFollower;

        public float InitialBottomToRoadLine {
            get => initialBottomToRoadLine;
            private set => initialBottomToRoadLine = value;
        }

        /// <summary>
        /// The camera y that would put the view's bottom edge at the stored initial distance above
        /// the road line.
        /// </summary>
        public float InitialPositionY => BottomToRoadLineToPositionY(InitialBottomToRoadLine);

        public float PositionY {
            get => camera.transform.position.y;
            set => SetCameraPositionY(value);
        }

        public float BottomToRoadLine {
            get => CurrentBottomToRoadLine();
            set => SetCameraBottomToRoadLine(value);
        }

        public bool FollowingY => objectFollower.FollowPositonY;

        /// <summary>
        /// Positioning needs only the camera and road line, so it can run before the follower is
        /// cached. FollowingY and the follow methods need CacheComponents to have run.
        /// </summary>
        private void Awake() {
            BottomToRoadLine = InitialBottomToRoadLine;

            CacheComponents();
        }

        private void CacheComponents() {
            // The follower is looked up on the camera object, so the camera must carry an
            // ObjectFollowerSimple for the follow methods to work.
            objectFollower = camera.GetComponent<ObjectFollowerSimple>();
        }


        private void SetCameraPositionY(float y) {
            var cameraPosition = camera.transform.position;
            cameraPosition.y = y;
            camera.transform.position = cameraPosition;
        }

        private void SetCameraBottomToRoadLine(float bottomToRoadLine) {
            SetCameraPositionY(BottomToRoadLineToPositionY(bottomToRoadLine));
        }

        /// <summary>
        /// Orthographic size is half the view height, so camera y minus size is the bottom edge.
        /// With the camera at y 5, size 5 and road line at y -2 the result is 5 - 5 + 2 = 2.
        /// </summary>
        private float CurrentBottomToRoadLine() {
            return camera.transform.position.y - camera.orthographicSize - roadLine.PositionY;
        }

        [ContextMenu("Cal. initialDistanceToRoadLine")]
        private void CalculateInitialDistanceToRoadLine() {
            InitialBottomToRoadLine = CurrentBottomToRoadLine();
        }

        [ContextMenu("Sync. Camera to Initial")]
        private void SyncCameraToInitial() {
            BottomToRoadLine = InitialBottomToRoadLine;
        }

        /// <summary>
        /// Reverse of CurrentBottomToRoadLine: with the road line at -2, distance 2 and size 5 this
        /// gives 5, the camera y from the example above.
        /// </summary>
        public float BottomToRoadLineToPositionY(float distance) {
            return roadLine.PositionY + distance + camera.orthographicSize;
        }

        /// <summary>
        /// The y offset is reset to the camera's current offset from its target before following is
        /// turned on, so the camera does not jump on the first frame. The x and z offsets are kept.
        /// </summary>
        public void StartFollowingY() {
            var correction = objectFollower.PositionCorrection;
            correction.y = objectFollower.CalculateCurrentPositionCorrection().y;
            objectFollower.PositionCorrection = correction;

            objectFollower.FollowPositonY = true;
        }

        public void StopFollowingY() {
            objectFollower.FollowPositonY = false;
        }
    }
}
