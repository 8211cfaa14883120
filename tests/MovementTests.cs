/*
 * Drives the movement, camera, trigger and player-helper components through ticked frames and
 * checks their positions, rotations, events and enabled flags against values worked out from the
 * frame length. Each test builds objects inactive, sets their serialized fields by name, then
 * activates them, so every component reads its fields at activation. Frames default to 0.02
 * seconds, so 50 frames make one second. The private helpers at the end build the shared
 * initializer and followers in that order, fetch UnityEvent fields by name, and compare floats
 * within 0.001.
 */
using System;
using System.Collections.Generic;
using GALDETRO.DevTool;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.RoadLine;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace GALDETRO.Tests
{
    public class MovementTests : EngineTest
    {
        [Fact]
        public void LinearMoversMoveByVelocityPlusBoostsAndGravityAddsToVelocity()
        {
            var player = Inactive("Player");
            var mover = player.AddComponent<LinearMover>();
            player.AddComponent<Gravity>();
            player.SetActive(true);
            // The boost is added after activation, so it joins the mover's velocity while the
            // object is already running.
            var boost = new LinearBoost(new Vector3(3, 0, 0));
            mover.AddLinearBoost(boost);
            Frames(10);
            // 1.6 over 10 frames of 0.02 seconds is an x speed of 8 per second with the boost, and
            // 5 per second once the boost is removed below, so the boost adds its 3.
            Near(1.6f, player.transform.position.x);
            Near(-2f, mover.Velocity.OriginalVector.y);
            // -0.18 is 0.02 × (0 + 0.2 + … + 1.8): each frame moves by the velocity held before
            // that frame's gravity step, which lowers y velocity by 0.2, reaching -2 after 10
            // frames.
            Near(-0.18f, player.transform.position.y);
            mover.RemoveLinearBoost(boost);
            Frames(10);
            Near(2.6f, player.transform.position.x);

            var parent = new GameObject("Parent");
            parent.transform.localScale = new Vector3(2, 2, 2);
            var subject = new GameObject("Subject");
            subject.transform.SetParent(parent.transform, false);
            var driver = Inactive("Driver");
            // The mover drives another transform in local space: 50 frames at 1 per second give
            // local x 1 and world x 2 under the parent's scale 2, while the driver object itself
            // stays at the origin.
            Add<LinearMover>(driver, "subjectTransform", subject.transform, "moveInWorldSpace", false, "velocity", (FlexibleVector3)new Vector3(1, 0, 0));
            driver.SetActive(true);
            Frames(50);
            Near(1f, subject.transform.localPosition.x);
            Near(2f, subject.transform.position.x);
            Assert.Equal(Vector3.zero, driver.transform.position);
        }

        [Fact]
        public void MoveBetweenAndScalerRunOverTheirDurationThenStop()
        {
            var start = new GameObject("Start");
            var end = new GameObject("End");
            end.transform.position = new Vector3(10, 4, 0);
            var exit = Inactive("Exit");
            var moveBetween = Add<MoveBetween>(exit, "startTransform", start.transform, "endTransform", end.transform);
            var scaler = exit.AddComponent<Scaler>();
            exit.SetActive(true);
            Frames(1);

            var pet = new GameObject("Pet");
            pet.transform.position = new Vector3(-3, -3, 5);
            var calls = new List<string>();
            Event(moveBetween, "FinishEvent").AddListener(() => calls.Add("event"));
            // The pet's x and y snap to the start point at once while its z of 5 is kept through
            // the whole move.
            moveBetween.StartMoving(pet.transform, 1f, () => calls.Add("callback"));
            scaler.StartScaling(pet.transform, 1, 3, 1f);
            Assert.Equal(new Vector3(0, 0, 5), pet.transform.position);
            Assert.Equal(Vector3.one, pet.transform.localScale);

            // After 26 frames the run is halfway: x 5 and y 2 are half of the end point (10, 4),
            // and scale 2 is halfway from 1 to 3.
            Frames(26);
            Near(5f, pet.transform.position.x);
            Near(2f, pet.transform.position.y);
            Near(2f, pet.transform.localScale.x);
            Assert.Empty(calls);
            Frames(27);
            // The callback given to StartMoving runs before the FinishEvent listeners, and both
            // run only once the duration has passed.
            Assert.Equal(new[] { "callback", "event" }, calls);
            Assert.Equal(new Vector3(10, 4, 5), pet.transform.position);
            Assert.False(moveBetween.enabled);
            Assert.False(scaler.enabled);
            Assert.Equal(3f, pet.transform.localScale.x);

            // A zero duration from code goes straight to the end.
            end.transform.position = new Vector3(6, 1, 0);
            // This overload takes no transform and still moves the pet, so it reuses the last
            // subject; the end point moved, and the pet lands on its new x and y.
            moveBetween.StartMoving(0f);
            scaler.StartScaling(pet.transform, 1, 2, 0f);
            Assert.Equal((new Vector3(6, 1, 5), 2f), (pet.transform.position, pet.transform.localScale.x));
            Frames(1);
            Assert.False(moveBetween.enabled || scaler.enabled);
        }

        [Fact]
        public void SpinnersTurnBothWaysAndFlashingTogglesTheRendererUntilStopped()
        {
            var y = new GameObject("SpinY");
            var spinerY = y.AddComponent<SpinerY>();
            var z = Inactive("SpinZ");
            var spinerZ = Add<SpinerZ>(z, "angularVelocity", 90f);
            z.SetActive(true);
            // Two frames of 0.125 are a quarter second: SpinY reaches 45 degrees and SpinZ, at its
            // set 90 degrees per second, reaches 22.5.
            Frames(2, 0.125f);
            Near(45f, y.transform.rotation.eulerAngles.y);
            Near(22.5f, z.transform.rotation.eulerAngles.z);

            spinerY.SetDirection(true);
            spinerZ.SetDirection(true);
            Frames(4, 0.125f);
            // Reversed for half a second, y goes 45 − 90 = -45, read back as 315, and z goes 22.5
            // − 45 = -22.5, read back as 337.5.
            Near(315f, y.transform.rotation.eulerAngles.y);
            Near(337.5f, z.transform.rotation.eulerAngles.z);
            spinerZ.SetDirection(false);
            Frames(2, 0.125f);
            // The quaternion's z component is checked instead of the Euler angle, because an angle
            // of about zero may read as either 0 or 360.
            Near(0f, z.transform.localRotation.z);

            var sprite = Inactive("Sprite");
            var renderer = sprite.AddComponent<SpriteRenderer>();
            var flashing = Add<Flashing>(sprite, "timeInterval", 0.25f);
            sprite.SetActive(true);
            // Starting hides the renderer at once, and then each 0.25-second interval toggles it.
            flashing.StartFlashing();
            Assert.False(renderer.enabled);
            Frames(2, 0.125f);
            Assert.True(renderer.enabled);
            Frames(2, 0.125f);
            Assert.False(renderer.enabled);
            flashing.StopFlashing();
            Frames(4, 0.125f);
            Assert.True(renderer.enabled);
            flashing.StartFlashing();
            Frames(1, 0.125f);
            flashing.StopFlashing();
            // Stopping and starting again inside one interval must not leave a toggle running, so
            // after the final stop the renderer stays shown.
            flashing.StartFlashing(); // again within the interval
            Frames(2, 0.125f);
            flashing.StopFlashing();
            Frames(4, 0.125f);
            Assert.True(renderer.enabled);
        }

        [Fact]
        public void BouncersStayInTheirBoundsAndVerticalBouncingSettles()
        {
            var parent = new GameObject("Parent");
            parent.transform.position = new Vector3(0, 10, 0);
            var upDown = Inactive("UpDown", parent.transform);
            upDown.AddComponent<UpDown>();
            var smooth = Inactive("Smooth", parent.transform);
            Add<UpdownSmooth>(smooth, "frequency", 1f);
            var ground = new GameObject("Ground");
            var ball = Inactive("Ball");
            ball.transform.position = new Vector3(0, 2, 0);
            Add<VerticalBouncing>(ball, "ground", ground.transform);
            upDown.SetActive(true);
            smooth.SetActive(true);
            ball.SetActive(true);
            // UpDown starts at local y 0, so at activation it sits at the parent's y of 10.
            Assert.Equal(10f, upDown.transform.position.y);

            float low = 0, high = 0;
            var peaks = new List<float>();
            float before = 2, last = 2;
            for (int frame = 1; frame <= 400; frame++)
            {
                Frames(1);
                low = Math.Min(low, upDown.transform.localPosition.y);
                high = Math.Max(high, upDown.transform.localPosition.y);
                // With frequency 1, the smooth bouncer is checked at -0.5 after half a second and
                // at +0.5 after one second.
                if (frame == 25) Near(-0.5f, smooth.transform.localPosition.y);
                if (frame == 50) Near(0.5f, smooth.transform.localPosition.y);
                float now = ball.transform.position.y;
                Assert.True(now >= 0);
                // A peak is a frame whose height rose from the frame before and is not below the
                // next one; over 8 seconds the ball must peak at least three times, each lower
                // than the last, and never drop below the ground at y 0.
                if (last > before && last >= now) peaks.Add(last);
                before = last;
                last = now;
            }
            Near(-0.5f, low);
            Near(0.5f, high);
            Assert.True(peaks.Count >= 3);
            for (int i = 1; i < peaks.Count; i++)
            {
                Assert.True(peaks[i] < peaks[i - 1]);
            }
        }

        [Fact]
        public void FollowersReachTheirTargetEachItsWayAndNeedOne()
        {
            var target = new GameObject("Target");
            target.transform.position = new Vector3(10, 4, 0);
            var camera = new GameObject("Camera");
            // The simple follower moves the camera rather than its own object: the target's x of
            // 10 plus the correction of 1 gives x 11, and y stays 0 because y following is off.
            var simple = Follower<ObjectFollowerSimple>(target, "subjectTransform", camera.transform, "followPositonY", false, "positionCorrection", new Vector3(1, 0, 0));
            var linear = Follower<ObjectFollowerLinearDelay>(target, "speed", 5f);
            var smooth = Follower<ObjectFollowerSmoothDelay>(target);
            var curvy = Follower<ObjectFollowerCurvyPath>(target, "speed", 30f);
            int reached = 0;
            Event(curvy, "reachedTargetEvent").AddListener(() => reached++);
            Frames(1);
            Assert.Equal(new Vector3(11, 0, 0), camera.transform.position);
            Assert.Equal(Vector3.zero, simple.gameObject.transform.position);
            // After one frame the smooth follower has covered one tenth of the way to (10, 4).
            Near(1f, smooth.transform.position.x);
            Near(0.4f, smooth.transform.position.y);
            Frames(9);
            // At speed 5, ten frames (0.2 seconds) carry the linear follower a distance of 1 from
            // the origin.
            Near(1f, linear.transform.position.magnitude);
            Frames(40);
            // The curvy follower reaches the target within one second, fires its event once and
            // turns itself off.
            Assert.Equal(1, reached);
            Assert.False(curvy.enabled);

            var adds = new Action<GameObject>[] { g => g.AddComponent<ObjectFollowerSimple>(), g => g.AddComponent<ObjectFollowerLinearDelay>(), g => g.AddComponent<ObjectFollowerSmoothDelay>() };
            foreach (Action<GameObject> add in adds)
            {
                var noTarget = Inactive("NoTarget");
                add(noTarget);
                // Each of these three followers, left without a target, throws as soon as it is
                // activated.
                Assert.Throws<GaldetroException>(() => noTarget.SetActive(true));
            }
        }

        [Fact]
        public void RoadLineFallFallsOncePastTheRoadLineLeftEdge()
        {
            var roadLine = new GameObject("RoadLine");
            roadLine.transform.localScale = new Vector3(20, 1, 1);
            // The road line is registered with the shared initializer, which is where RoadLineFall
            // finds it.
            Initializer("roadLineTransform", roadLine.transform);
            var shadow = new GameObject("Shadow");
            var item = Inactive("Item");
            var fall = Add<RoadLineFall>(item, "fallingDistance", 1f, "gameObjectToDestroyAfterFalling", shadow);
            int fell = 0;
            Event(fall, "fallingEvent").AddListener(() => fell++);
            item.SetActive(true);

            roadLine.transform.position = new Vector3(9, 0, 0);
            Frames(10);
            Assert.Equal(0, fell);
            // With scale 20, half the width is 10, so moving the road line from x 9 to x 10 is the
            // step that brings its left edge to the item at x 0 and makes it fall.
            roadLine.transform.position = new Vector3(10, 0, 0);
            Frames(40);
            Assert.Equal(1, fell);
            // The item drops by about its falling distance of 1 and stops; the shadow object is
            // destroyed and the Unity null check sees it as gone.
            Assert.InRange(item.transform.position.y, -1.5f, -1f);
            Assert.True(shadow == null);
            Assert.False(fall.enabled);
        }

        [Fact]
        public void ActionCameraSitsAboveTheRoadLineFollowsYOnCallAndZoomsInTurn()
        {
            var player = new GameObject("Player");
            var roadObject = Inactive("RoadLine");
            roadObject.transform.position = new Vector3(0, -2, 0);
            roadObject.transform.localScale = new Vector3(20, 1, 1);
            // Adding RoadLineController also gives the object an ObjectFollowerSimple, which is
            // then aimed at the player before activation.
            var road = roadObject.AddComponent<RoadLineController>();
            Set(roadObject.GetComponent<ObjectFollowerSimple>(), "targetTransform", player.transform).FollowPositonY = false;
            roadObject.SetActive(true);

            var cameraObject = Inactive("Camera");
            var camera = cameraObject.AddComponent<Camera>();
            camera.orthographicSize = 5;
            Add<ObjectFollowerSimple>(cameraObject, "targetTransform", player.transform, "followPositonY", false);
            var action = Add<ActionCameraController>(cameraObject, "camera", camera, "roadLine", road, "initialBottomToRoadLine", 1f);
            var zoom = Add<CameraZoom>(cameraObject, "targetCamera", camera, "deltaZoomInOrthographicSize", -1f, "deltaZoomInPosition", new Vector3(0, -1, 0), "duration", 0.5f);
            cameraObject.SetActive(true);
            // Camera y 4 is the road line's -2, plus the bottom gap of 1, plus the orthographic
            // half-height of 5.
            Assert.Equal(4f, camera.transform.position.y);

            player.transform.position = new Vector3(3, 2, 0);
            Frames(1);
            // The numbers fit a correction x of 10 − SafeDistance: road x 8 is player x 3 plus 5,
            // and SafeDistance 8 gives 3 + 2 = 5, while y stays -2.
            Assert.Equal(new Vector3(8, -2, 0), roadObject.transform.position);
            road.SafeDistance = 8;
            Frames(1);
            Assert.Equal(new Vector3(5, -2, 0), roadObject.transform.position);
            Assert.Equal(new Vector3(3, 4, 0), camera.transform.position);

            action.StartFollowingY();
            player.transform.position = new Vector3(3, 5, 0);
            Frames(1);
            // Following y keeps the offset of 2 seen at start, so player y 5 puts the camera at 7;
            // after stopping, the camera holds 7 as the player drops.
            Assert.Equal(7f, camera.transform.position.y);
            action.StopFollowingY();
            player.transform.position = new Vector3(3, 0, 0);
            Frames(1, 0.125f);
            Assert.Equal(7f, camera.transform.position.y);

            zoom.StartZoomingIn();
            // Zooming out right after zooming in is ignored while the zoom-in runs, so after half
            // a second the size is 5 − 1 = 4 and y is 7 − 1 = 6.
            zoom.StartZoomingOut();
            Frames(4, 0.125f);
            Assert.Equal(4f, camera.orthographicSize);
            Assert.Equal(6f, camera.transform.position.y);
            // A second zoom-in while already zoomed in does not stack; the size stays 4 until the
            // zoom-out restores 5 and y 7.
            zoom.StartZoomingIn();
            Frames(4, 0.125f);
            Assert.Equal(4f, camera.orthographicSize);
            zoom.StartZoomingOut();
            Frames(4, 0.125f);
            Assert.Equal(5f, camera.orthographicSize);
            Assert.Equal(7f, camera.transform.position.y);
        }

        [Fact]
        public void RoadLineBurnerBurnsDownAfterSemiDeadlyHitsHoldsThenRestores()
        {
            var roadObject = Inactive("RoadLine");
            roadObject.transform.localScale = new Vector3(20, 1, 1);
            var burner = roadObject.AddComponent<RoadLineBurner>();
            Set(roadObject.GetComponent<ObjectFollowerSimple>(), "targetTransform", new GameObject("Player").transform);
            roadObject.SetActive(true);
            RoadLineController road = roadObject.GetComponent<RoadLineController>();
            // Once the burner is added, the road starts at SafeDistance 7 and correction 3, which
            // is 10 − 7.
            Assert.Equal(7f, road.SafeDistance);
            Assert.Equal(3f, roadObject.GetComponent<ObjectFollowerSimple>().PositionCorrection.x);

            burner.OnPlayerHitSemiDeadlyObstacle();
            // One hit lowers SafeDistance to 2 within about a second, holds it for 140 more
            // frames, then climbs back to 7 over the following 185 frames.
            Frames(51);
            Assert.Equal(2f, road.SafeDistance);
            Frames(140);
            Assert.Equal(2f, road.SafeDistance);
            Frames(35);
            Assert.InRange(road.SafeDistance, 2.5f, 3.5f);
            Frames(150);
            Assert.Equal(7f, road.SafeDistance);

            burner.OnPlayerHitSemiDeadlyObstacle();
            Frames(51);
            Assert.Equal(2f, road.SafeDistance);
            // A hit while already burned lowers it by another 3.5 to -1.5, and the correction
            // follows to 10 − (-1.5) = 11.5.
            burner.OnPlayerHitSemiDeadlyObstacle();
            Frames(40);
            Assert.Equal(-1.5f, road.SafeDistance);
            Assert.Equal(11.5f, roadObject.GetComponent<ObjectFollowerSimple>().PositionCorrection.x);
        }

        [Fact]
        public void TriggersFireOnRangeTimeStartUpdateAndActivation()
        {
            var player = new GameObject("Player");
            var spear = Inactive("Spear");
            spear.transform.position = new Vector3(10, 0, 0);
            var range = Add<HorizontalRangeTrigger>(spear, "targetTransform", player.transform);
            int inRange = 0;
            Event(range, "objectInRangeEvent").AddListener(() => inRange++);
            spear.SetActive(true);
            player.transform.position = new Vector3(7.9f, 0, 0);
            Frames(1);
            Assert.Equal(0, inRange);
            player.transform.position = new Vector3(8.5f, 0, 0);
            // At 2.1 left of the spear nothing fires; at 1.5 it fires once over three frames, not
            // once per frame.
            Frames(3);
            Assert.Equal(1, inRange);
            player.transform.position = new Vector3(12, 0, 0);
            // Re-enabling the trigger re-arms it, so the player now on the spear's right side
            // fires it a second time.
            range.enabled = true;
            Frames(1);
            Assert.Equal(2, inRange);

            // A fixed seed makes the random intervals repeat on every run.
            UnityEngine.Random.InitState(7);
            var helpers = Inactive("Helpers");
            var random = Add<TimeRandomTrigger>(helpers, "minInterval", 0.2f, "maxInterval", 0.5f);
            var late = helpers.AddComponent<LateInvoker>();
            var activation = helpers.AddComponent<ActivationInvoker>();
            var times = new List<float>();
            Event(random, "triggeredEvent").AddListener(() => times.Add(Time.time));
            int started = 0, updated = 0, enabled = 0, disabled = 0;
            Event(late, "startEvent").AddListener(() => started++);
            Event(late, "awakeEvent").AddListener(() => updated++);
            Event(activation, "EnableEvent").AddListener(() => enabled++);
            Event(activation, "DisableEvent").AddListener(() => disabled++);
            var subject = new GameObject("Subject");
            Add<AutoSleep>(helpers, "subjectGameObject", subject, "delayTime", 0.5f);
            helpers.SetActive(true);
            Assert.Equal(1, enabled);

            // The delay is 0.5 seconds: the subject is still active after 0.48 and inactive after
            // 0.52.
            Frames(24);
            Assert.True(subject.activeSelf);
            Frames(2);
            Assert.False(subject.activeSelf);
            Frames(174);
            Assert.Equal(1, started);
            float shortest = 1, longest = 0;
            for (int i = 1; i < times.Count; i++)
            {
                shortest = Math.Min(shortest, times[i] - times[i - 1]);
                longest = Math.Max(longest, times[i] - times[i - 1]);
            }
            // Intervals are set between 0.2 and 0.5 seconds; the ranges are widened a little
            // because times land on 0.02-second frames.
            Assert.InRange(shortest, 0.19f, 0.3f);
            Assert.InRange(longest, 0.4f, 0.52f);
            helpers.SetActive(false);
            int fired = times.Count;
            Frames(100);
            Assert.Equal(fired, times.Count);
            Assert.Equal(1, disabled);
            // awakeEvent fires once per ticked frame: 24 + 2 + 174 = 200, while startEvent fires
            // once and each activation event fires once.
            Assert.Equal(200, updated);

            var now = new GameObject("Now");
            // Without a delay set, AutoSleep puts its subject to sleep during activation itself.
            Add<AutoSleep>(Inactive("Immediate"), "subjectGameObject", now).gameObject.SetActive(true);
            Assert.False(now.activeSelf);
        }

        [Fact]
        public void PlayerHelpersSpeedUpTintMagnetizeAndHackThePlayer()
        {
            var player = Inactive("Player");
            Add<PlayerInformation>(player, "greenPowerObject", Inactive("GreenPower", player.transform));
            var mover = Add<LinearMover>(player, "velocity", (FlexibleVector3)new Vector3(10, 0, 0));
            player.SetActive(true);
            // The shared initializer is set up after the player is activated, with its transform,
            // information and mover, so the helpers below can find the player.
            Initializer("playerTransform", player.transform, "playerInformation", player.GetComponent<PlayerInformation>(), "playerLinearMover", mover);

            var pad = new GameObject("SpeedUp");
            var sprite = pad.AddComponent<SpriteRenderer>();
            Add<SpriteTinter>(pad, "spriteRenderer", sprite, "tintColor", Color.red).Tint();
            var speedUp = pad.AddComponent<PlayerSpeedUp>();
            speedUp.AddSpeed();
            speedUp.AddSpeed();
            // Each AddSpeed adds 2 to the velocity of 10, so two calls give 14.
            Assert.Equal(14f, mover.Velocity.EffectiveVector.x);
            Assert.Equal(Color.red, sprite.color);

            Set(player.AddComponent<GamePlayHacker>(), "playerMovement", mover).SetPlayerSpeed(5);
            // SetPlayerSpeed replaces the whole effective velocity, dropping the added speed.
            Assert.Equal(new Vector3(5, 0, 0), mover.Velocity.EffectiveVector);

            var magnet = Inactive("CoinMagnet");
            magnet.transform.position = new Vector3(6, 0, 0);
            var informer = magnet.AddComponent<PlayerMagneticInformer>();
            int pulled = 0;
            Event(informer, "inMagneticRangeEvent").AddListener(() => pulled++);
            magnet.SetActive(true);
            Frames(20);
            Assert.Equal(0, pulled);
            player.GetComponent<PlayerInformation>().AddMagneticTime(1);
            Frames(1);
            // The magnet fires only while the player has magnetic time, once on the next frame,
            // and not again in the frames that follow.
            Assert.Equal(1, pulled);
            Frames(10);
            Assert.Equal(1, pulled);
        }

        /// <summary>
        /// The initializer is activated only after its fields are set, so its activation code sees
        /// the player and road line references.
        /// </summary>
        private static void Initializer(params object[] fields)
        {
            var initializer = Inactive("InteractiveItemGlobalInitializer");
            Add<InteractiveItemGlobalInitializer>(initializer, fields);
            initializer.SetActive(true);
        }

        private static T Follower<T>(GameObject target, params object[] fields) where T : ObjectFollower
        {
            var follower = Inactive(typeof(T).Name);
            // The target is set before activation, because activation of these followers throws
            // when no target is set.
            T component = Set(Add<T>(follower, fields), "targetTransform", target.transform);
            follower.SetActive(true);
            return component;
        }

        /// <summary>
        /// Reads a UnityEvent field by name, including private ones, so a test can attach its own
        /// listeners.
        /// </summary>
        private static UnityEvent Event(object target, string field)
        {
            return (UnityEvent)Get(target, field);
        }

        /// <summary>
        /// Floats from frame sums are compared within 0.001 rather than exactly.
        /// </summary>
        private static void Near(float expected, float actual, float tolerance = 1e-3f)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }
    }
}
