/*
 * Checks two core runtime jobs. RoadElementsPool clones a prototype, places and scales it from
 * element data, and after the element sleeps hands the same instance back with its parts reset;
 * and GameController's pause stops scaled time, so a TimeTrigger stalls until the game resumes.
 */
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.RoadLine.Elements;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.Pooling.Resetter;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace GALDETRO.Tests
{
    public class CoreJobsTests : EngineTest
    {
        [Fact]
        public void PooledRoadElementIsClonedPlacedSleptAndReusedReset()
        {
            GameObject prototypeObject = Inactive("Coin");
            // The collider child is active while the prototype stays inactive, so the clone
            // carries an active child.
            GameObject colliderObject = Inactive("Collider", prototypeObject.transform);
            colliderObject.SetActive(true);
            BoxCollider2D collider = colliderObject.AddComponent<BoxCollider2D>();
            collider.size = new Vector2(1, 2);
            colliderObject.AddComponent<LocalPositionResetter>();
            CoinRoadElement prototype = prototypeObject.AddComponent<CoinRoadElement>();
            Set(prototype, "elementId", 7);
            Set(prototype, "backToPoolWhenSleep", true);
            Set(prototype, "boxCollider2D", collider);

            GameObject poolObject = Inactive("Pool");
            RoadElementsPool pool = poolObject.AddComponent<RoadElementsPool>();
            ((System.Collections.Generic.List<RoadElement>)Get(pool, "elementsPrototypes")).Add(prototype);
            poolObject.SetActive(true);

            // Expected clone: position (100, 0) + (3, 1), and collider size (1, 2) scaled by (2,
            // 3) to (2, 6).
            var data = new CoinRoadElementData { ElementId = 7, Position = new Vector2(3, 1), Scale = Vector2.one, ColliderScaleX = 2, ColliderScaleY = 3 };
            RoadElement element = pool.GetAnElement(data, new Vector2(100, 0));

            Assert.NotSame(prototype, element);
            Assert.True(element.gameObject.activeSelf);
            Assert.Equal(new Vector3(103, 1, 0), element.transform.position);
            BoxCollider2D clonedCollider = (BoxCollider2D)Get(element, "boxCollider2D");
            // The clone's collider field points at the clone's own child, not at the prototype's.
            Assert.Same(element.transform.GetChild(0).gameObject, clonedCollider.gameObject);
            Assert.Equal(new Vector2(2, 6), clonedCollider.size);
            Assert.Same(pool, element.RoadElementsPool);

            // Moving the child makes the LocalPositionResetter's work visible on reuse.
            clonedCollider.transform.localPosition = new Vector3(5, 5, 0);
            element.Sleep();
            Assert.False(element.gameObject.activeSelf);

            // With backToPoolWhenSleep set, the slept element is handed out again, its child back
            // at local zero and itself placed at the new origin.
            RoadElement again = pool.GetAnElement(data, new Vector2(200, 0));
            Assert.Same(element, again);
            Assert.Equal(Vector3.zero, clonedCollider.transform.localPosition);
            Assert.Equal(new Vector3(203, 1, 0), again.transform.position);
        }

        [Fact]
        public void PausedGameFreezesScaledTimeUntilResumed()
        {
            GameObject controllerObject = Inactive("GameController");
            GameController controller = controllerObject.AddComponent<GameController>();
            int paused = 0;
            ((UnityEvent)Get(controller, "pauseGameEvent")).AddListener(() => paused++);
            controllerObject.SetActive(true);

            GameObject triggerObject = new GameObject("Trigger");
            TimeTrigger trigger = triggerObject.AddComponent<TimeTrigger>();
            trigger.CountDownTime = 0.5f;
            int fired = 0;
            ((UnityEvent)Get(trigger, "FinishCountingEvent")).AddListener(() => fired++);
            // Counting starts before the pause, with 0.5 s to go.
            trigger.StartCountingDown();

            controller.PauseGame();
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(GameState.Paused, controller.GameState);
            Assert.Equal(1, paused);
            // With timeScale 0, sixty frames add no scaled time, so the trigger stays silent.
            Frames(60);
            Assert.Equal(0, fired);

            controller.ResumeGame();
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(GameState.Playing, controller.GameState);
            // After resuming, thirty frames are enough to reach 0.5 s.
            Frames(30);
            Assert.Equal(1, fired);

            // Counting set in the Inspector also runs the whole time from the start.
            GameObject armed = Inactive("Armed");
            // countingDownFlag set before activation starts the count by itself; 20 frames fall
            // short of 0.5 s and 30 frames reach it, the same as a count started by code.
            TimeTrigger counting = Add<TimeTrigger>(armed, "countingDownFlag", true, "countDownTime", 0.5f);
            ((UnityEvent)Get(counting, "FinishCountingEvent")).AddListener(() => fired++);
            armed.SetActive(true);
            Frames(20);
            Assert.Equal(1, fired);
            Frames(10);
            Assert.Equal(2, fired);
        }
    }
}
