/*
 * Exercises single gameplay and editor-tool components of the game inside the EngineTest harness.
 * Each scene is built from bare GameObjects, private fields are wired by name, and frames are
 * stepped to observe the result. Private helpers build the recurring fixtures: Background and
 * BackgroundsScene make scrolling background layers under a camera follower, RoadItem adds
 * tutorial element prototypes to a pool, and Old, Part, Range, Mover and Hit dress up old-style
 * road elements for the segment upgrader. Some tests replace the static
 * GameSetting.CurrentSetting, so any fixture that reads it is built after the assignment. Fixtures
 * are wired first and switched on with SetActive(true) last.
 */
using System;
using System.Collections.Generic;
using GALDETRO.Animation;
using GALDETRO.DevTool.Helper;
using GALDETRO.DevTool.LevelDesign;
using GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation;
using GALDETRO.DevTool.RoadElementsUpgrade;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.GamePlay.Background;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Junk;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.Elements;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GALDETRO.Tests;

public class ComponentTests : EngineTest
{
    /// <summary>
    /// Creates a named child and sets its local position after parenting; SetParent with
    /// worldPositionStays false keeps local values, and a null parent leaves the child at the scene
    /// root.
    /// </summary>
    private static Transform Child(string name, Transform parent, Vector3 localPosition)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent, false);
        child.localPosition = localPosition;
        return child;
    }

    // A background with one layer of three blocks at x 0, 5, 10 (interval 5, half scroll, wraps below -6).
    private static BackgroundController Background(string name, Transform parent, out Transform[] blocks)
    {
        BackgroundController background = Inactive(name, parent).AddComponent<BackgroundController>();
        GameObject layerObject = Inactive("Layer", background.transform);
        BackgroundLayerController layer = layerObject.AddComponent<BackgroundLayerController>();
        // Half scroll: when the camera moves 2 units, each block shifts 1 unit left, which the
        // traced numbers in the tests below rely on.
        Set(layer, "scrollScale", 0.5f);
        Set(layer, "minLeftEndPositionX", -6f);
        blocks = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Blocks are 5 apart and are registered in the layer's blocks list from left to right,
            // the same spacing a wrapped block keeps from the one it lands after.
            blocks[i] = Child("Block", layerObject.transform, new Vector3(5 * i, 0, 0));
            ((List<GameObject>)Get(layer, "blocks")).Add(blocks[i].gameObject);
        }
        // Layer and background are switched on only after every block is registered; the
        // single-background test shows the background is still expected to end up hidden until a
        // controller picks it.
        layerObject.SetActive(true);
        background.gameObject.SetActive(true);
        return background;
    }

    /// <summary>
    /// Local x of each block in array order, so expected arrays read block 0, 1, 2 whatever order
    /// wrapping has put them in on screen.
    /// </summary>
    private static float[] Xs(Transform[] blocks) => Array.ConvertAll(blocks, b => b.localPosition.x);

    // The game scene's backgrounds (tutorial, endless 0 and 1, white, sky) under one root that the camera's follower scrolls.
    private static BackgroundController[] BackgroundsScene(GameMode mode, Transform camera, out MultipleBackgroundsController controller, out Transform[] first, out Transform[] second)
    {
        // The static setting is replaced before the root is switched on, so the initializer sees
        // this mode; StoryId is fixed at 1.
        GameSetting.CurrentSetting = ScriptableObject.CreateInstance<GameSetting>();
        GameSetting.CurrentSetting.GameMode = mode;
        GameSetting.CurrentSetting.StoryId = 1;
        GameObject root = Inactive("Backgrounds");
        BackgroundInitializer initializer = root.AddComponent<BackgroundInitializer>();
        // The MultipleBackgroundsController is fetched, not added, so it is expected to be on the
        // root already once the initializer has been added.
        controller = root.GetComponent<MultipleBackgroundsController>();
        BackgroundFollower follower = root.AddComponent<BackgroundFollower>();
        Set(follower, "followingTransform", camera);
        // Array order is tutorial 0, endless 1 and 2, white 3, sky 4, which AssertShown indexes;
        // only the two endless backgrounds hand their blocks out.
        var all = new[] { Background("Tutorial", root.transform, out _), Background("Endless0", root.transform, out first),
            Background("Endless1", root.transform, out second), Background("White", root.transform, out _), Background("Sky", root.transform, out _) };
        Set(initializer, "tutorialModeBackground", all[0]);
        Set(initializer, "endlessModeBackgrounds", new List<BackgroundController> { all[1], all[2] });
        Set(controller, "backgroundFollower", follower);
        Set(controller, "whiteBackground", all[3]);
        Set(controller, "skyBackground", all[4]);
        // The root goes on only after every reference above is set.
        root.SetActive(true);
        return all;
    }

    /// <summary>
    /// Compares the pattern "true only at index shown" with the actual activeSelf flags, so exactly
    /// one background may be active and it must be the one at shown.
    /// </summary>
    private static void AssertShown(BackgroundController[] all, int shown)
    {
        Assert.Equal(Array.ConvertAll(all, b => b == all[shown]), Array.ConvertAll(all, b => b.gameObject.activeSelf));
    }

    /// <summary>
    /// Moves the followed transform 2 units right and steps one frame per step, so a half-scale
    /// layer drifts 1 unit left each frame.
    /// </summary>
    private static void MoveRight(Transform transform, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            transform.position += new Vector3(2, 0, 0);
            Frames(1);
        }
    }

    [Fact]
    public void EndlessBackgroundsShowOneAtATimeAndTheShownOneScrollsWithTheCamera()
    {
        Transform camera = new GameObject("Camera").transform;
        var all = BackgroundsScene(GameMode.Endless, camera, out MultipleBackgroundsController controller, out Transform[] first, out Transform[] second);
        // Endless mode starts on Endless0, index 1.
        AssertShown(all, 1);

        // -1 a frame: at frame 7 block 0 passes -6 and goes right of block 2, at frame 12 block 1 goes right of block 0.
        MoveRight(camera, 12);
        // Trace: block 0 reaches -7 at frame 7 and jumps to block 2's 3 + 5 = 8, ending at 3;
        // block 1 reaches -7 at frame 12 and lands at 3 + 5 = 8; block 2 ends at 10 - 12 = -2.
        Assert.Equal(new float[] { 3, 8, -2 }, Xs(first));
        // The hidden background kept its layout while the camera moved.
        Assert.Equal(new float[] { 0, 5, 10 }, Xs(second));

        // Switching to the other endless background hides Endless0, and Endless1 then scrolls from
        // its untouched 0, 5, 10 at 1 unit per frame.
        controller.ChangeBackgroundToNextRandom();
        AssertShown(all, 2);
        MoveRight(camera, 1);
        Assert.Equal(new float[] { -1, 4, 9 }, Xs(second));

        // White and sky replace the endless backgrounds on screen, while CurrentBackgroundId keeps
        // the index of the last endless one, 1 for Endless1.
        controller.ChangeToWhiteBackground();
        AssertShown(all, 3);
        controller.ChangeToSkyBackground();
        AssertShown(all, 4);
        Assert.Equal(1, controller.CurrentBackgroundId);
        // With two endless backgrounds and id 1 current, the next random pick is expected to be
        // Endless0.
        controller.ChangeBackgroundToNextRandom();
        AssertShown(all, 1);
    }

    [Fact]
    public void OtherModesShowTheirOwnBackgroundAndASingleBackgroundSceneScrollsItsOne()
    {
        Transform camera = new GameObject("Camera").transform;
        foreach (var mode in new[] { GameMode.Tutorial, GameMode.Story, GameMode.Test })
        {
            var all = BackgroundsScene(mode, camera, out MultipleBackgroundsController controller, out _, out _);
            // Tutorial mode shows the tutorial background; Story and Test are expected to show
            // Endless1, and ChangeBackgroundToNextRandom leaves the shown one unchanged in these
            // modes.
            int shown = mode == GameMode.Tutorial ? 0 : 2;
            AssertShown(all, shown);
            controller.ChangeBackgroundToNextRandom();
            AssertShown(all, shown);
            // Destroy takes effect at the end of the frame, so one frame is stepped to remove this
            // scene before the next mode's scene is built.
            UnityEngine.Object.Destroy(controller.gameObject);
            Frames(1);
        }

        // A scene with a single background uses SingleBackgroundController; this background has no
        // parent.
        GameObject sceneObject = Inactive("Scene");
        SingleBackgroundController single = sceneObject.AddComponent<SingleBackgroundController>();
        BackgroundFollower follower = sceneObject.AddComponent<BackgroundFollower>();
        Set(follower, "followingTransform", camera);
        BackgroundController background = Background("Only", null, out Transform[] blocks);
        // Although Background switched it on, a background no controller has chosen is expected to
        // be inactive.
        Assert.False(background.gameObject.activeSelf);
        Set(single, "backgroundController", background);
        Set(single, "backgroundFollower", follower);
        sceneObject.SetActive(true);
        // Switching the scene object on shows the assigned background.
        Assert.True(background.gameObject.activeSelf);
        MoveRight(camera, 2);
        // Two frames at 2 units move the camera 4, so the half-scale blocks drift 2: 0, 5, 10
        // become -2, 3, 8.
        Assert.Equal(new float[] { -2, 3, 8 }, Xs(blocks));
    }

    [Fact]
    public void CloudCrossesFromCornerToCornerThenHides()
    {
        GameObject cloudObject = Inactive("Cloud");
        // The cloud keeps z 3 on every move, while x and y come from the corner transforms, whose
        // z is 0.
        cloudObject.transform.position = new Vector3(0, 0, 3);
        CloudController cloud = cloudObject.AddComponent<CloudController>();
        cloudObject.AddComponent<MoveBetween>();
        Transform corners = new GameObject("Corners").transform;
        Set(cloud, "lowerLeft", Child("LL", corners, new Vector3(-10, -2, 0)));
        Set(cloud, "upperLeft", Child("UL", corners, new Vector3(-10, 4, 0)));
        Set(cloud, "lowerRight", Child("LR", corners, new Vector3(10, -2, 0)));
        Set(cloud, "upperRight", Child("UR", corners, new Vector3(10, 4, 0)));
        // Once switched on, the cloud hides itself until a crossing is started.
        cloudObject.SetActive(true);
        Assert.False(cloudObject.activeSelf);

        // Starts on the upper right corner (10, 4) with a duration of 1.
        cloud.StartMovingFromUpperRightToLowerLeft(1f);
        Assert.True(cloudObject.activeSelf);
        Assert.Equal(new Vector3(10, 4, 3), cloudObject.transform.position);
        // Six 0.1 s frames bring the cloud to the midpoint of the diagonal from (10, 4) to (-10,
        // -2), which is (0, 1).
        Frames(6, 0.1f);
        Assert.Equal(0f, cloudObject.transform.position.x, 3);
        Assert.Equal(1f, cloudObject.transform.position.y, 3);
        // Eight more frames finish the crossing: the cloud stops exactly on the lower left corner
        // and hides.
        Frames(8, 0.1f);
        Assert.False(cloudObject.activeSelf);
        Assert.Equal(new Vector3(-10, -2, 3), cloudObject.transform.position);
        // A new crossing from the lower right shows the cloud at once at (10, -2), z still 3.
        cloud.StartMovingFromLowerRightToUpperLeft(0.5f);
        Assert.Equal((true, new Vector3(10, -2, 3)), (cloudObject.activeSelf, cloudObject.transform.position));
    }

    [Fact]
    public void VisualHelpersFollowTheirScaleAndTheirRopeEnds()
    {
        // The ice particles take the sign of the parent's y scale: -1 gives start speed -8, and y
        // scale 2 gives +8, not 16, so only the sign follows the scale.
        GameObject flipped = new GameObject("Flipped");
        flipped.transform.localScale = new Vector3(1, -1, 1);
        GameObject iceObject = Inactive("IceHell", flipped.transform);
        iceObject.AddComponent<IceHellParticlesSystemModifier>();
        ParticleSystem particles = iceObject.GetComponent<ParticleSystem>();
        iceObject.SetActive(true);
        Assert.Equal(-8f, particles.startSpeed);
        flipped.transform.localScale = new Vector3(1, 2, 1);
        // Optimize, reached through the IRoadElementOptimizer interface, applies the rule again
        // after the scale changed.
        iceObject.GetComponent<IRoadElementOptimizer>().Optimize();
        Assert.Equal(8f, particles.startSpeed);

        GameObject ropeObject = Inactive("Rope");
        ropeObject.transform.position = new Vector3(10, 0, 0);
        VerticalLineRenderRope lineRope = ropeObject.AddComponent<VerticalLineRenderRope>();
        // Reset runs before the LineRenderer is looked up, and the lookup is expected to find one
        // on the rope object.
        Call(lineRope, "Reset");
        LineRenderer line = ropeObject.GetComponent<LineRenderer>();
        Transform higher = Child("Higher", ropeObject.transform, new Vector3(1, 10, 2));
        Transform lower = Child("Lower", ropeObject.transform, new Vector3(1, 4, 2));
        Set(lineRope, "higherPoint", higher);
        Set(lineRope, "lowerPoint", lower);
        ropeObject.SetActive(true);
        Frames(1);
        // In world space the line points are the ends' world positions: rope at (10, 0, 0) plus
        // local (1, 10, 2) and (1, 4, 2).
        Assert.Equal((new Vector3(11, 10, 2), new Vector3(11, 4, 2)), (line.GetPosition(0), line.GetPosition(1)));
        // With world space off and overrideZ on, the rope writes local positions with z replaced
        // by its override value, giving z 1 instead of 2.
        line.useWorldSpace = false;
        Set(lineRope, "overrideZ", true);
        Frames(1);
        Assert.Equal((new Vector3(1, 10, 1), new Vector3(1, 4, 1)), (line.GetPosition(0), line.GetPosition(1)));

        GameObject quadObject = Inactive("Quad");
        VerticalQuadRope quadRope = quadObject.AddComponent<VerticalQuadRope>();
        Set(quadRope, "higherPoint", higher);
        Set(quadRope, "lowerPoint", lower);
        quadObject.SetActive(true);
        Frames(1);
        // The quad sits midway between the ends, (10 + 4) / 2 = 7, and its y scale spans them, 10
        // - 4 = 6.
        Assert.Equal((7f, 6f), (quadObject.transform.position.y, quadObject.transform.localScale.y));
    }

    [Fact]
    public void SpineAnimationPassesItsEventsOnAndCallsBackWhenItEnds()
    {
        GameObject petObject = Inactive("Pet");
        SkeletonAnimation skeleton = petObject.AddComponent<SkeletonAnimation>();
        // run lasts 1 s with a step event at 0.5 s; jump lasts 0.5 s with a land event at 0.3 s.
        skeleton.animations.Add(new Spine.AnimationData { name = "run", duration = 1f, events = { new Spine.TimedEvent { name = "step", time = 0.5f } } });
        skeleton.animations.Add(new Spine.AnimationData { name = "jump", duration = 0.5f, events = { new Spine.TimedEvent { name = "land", time = 0.3f } } });
        AnimationController animation = petObject.AddComponent<SpineAnimationController>();
        petObject.SetActive(true);

        var events = new List<string>();
        int runFinished = 0, jumpFinished = 0;
        // Looping run at speed 1: 27 frames of 0.1 s cover 2.7 s, passing the step event at 0.5,
        // 1.5 and 2.5 s, and a looping animation never reports an end.
        animation.SetAnimation("run", true, 1f, () => runFinished++, e => events.Add(e.Name));
        Frames(27, 0.1f);
        Assert.Equal(new[] { "step", "step", "step" }, events);
        Assert.Equal(0, runFinished);

        events.Clear();
        // At speed 2 the jump's 0.5 s lasts 0.25 s: two frames pass the land event at 0.3 of
        // animation time but not the end, and the third frame ends it.
        animation.SetAnimation("jump", false, 2f, () => jumpFinished++, e => events.Add("jump " + e.Name));
        Frames(2, 0.1f);
        Assert.Equal(new[] { "jump land" }, events);
        Assert.Equal(0, jumpFinished);
        Frames(1, 0.1f);
        Assert.Equal(1, jumpFinished);
        // A non-looping animation finishes once and raises no further events.
        Frames(10, 0.1f);
        Assert.Equal((1, 1), (events.Count, jumpFinished));
        // An empty name calls the new finish callback at once, with no frame stepped, and a null
        // event callback is accepted.
        animation.SetAnimation(string.Empty, true, 1f, () => jumpFinished++, null);
        Assert.Equal(2, jumpFinished);
    }

    // A road element prototype of kind TElement holding its item T on a child.
    private static T RoadItem<TElement, T>(List<RoadElement> prototypes, string field) where TElement : RoadElement where T : Component
    {
        // Each prototype gets the next id, 1, 2, 3 in call order, matching the ElementId values
        // the data uses below.
        TElement element = Inactive(typeof(TElement).Name).AddComponent<TElement>();
        Set(element, "elementId", prototypes.Count + 1);
        prototypes.Add(element);
        // The item sits on a child at the element's origin and is assigned to the element's named
        // field.
        T item = Child("Item", element.transform, Vector3.zero).gameObject.AddComponent<T>();
        Set(element, field, item);
        return item;
    }

    [Fact]
    public void TutorialRoadItemsActWithTheValuesTheirElementsGetFromTheRoad()
    {
        // GameInput is created first; GameInput.Current is read later to inspect the tap flags.
        new GameObject("Input").AddComponent<GameInput>();
        Text text = new GameObject("TutorialText").AddComponent<Text>();
        Text message = new GameObject("Message").AddComponent<Text>();
        var highlights = new[] { new GameObject("AbilityHighlight"), new GameObject("UpHighlight"), new GameObject("DownHighlight") };
        GameObject poolObject = Inactive("Pool");
        RoadElementsPool pool = poolObject.AddComponent<RoadElementsPool>();
        var prototypes = (List<RoadElement>)Get(pool, "elementsPrototypes");
        Set(RoadItem<TutorialSetTextRoadElement, TutorialTextRoadLineItem>(prototypes, "tutorialTextRoadLineItem"), "textDisplay", text);
        RoadItem<TutorialSetButtonsRoadElement, TutorialButtonsActivationRoadLineItem>(prototypes, "tutorialButtonsActivationRoadLineItem");
        var highlightItem = RoadItem<TutorialHighLightButtonRoadElement, TutorialButtonsHighlightRoadLineItem>(prototypes, "tutorialButtonsHighlightRoadLineItem");
        Set(highlightItem, "buttonHighlights", highlights);
        Set(highlightItem, "messageDisplay", message);
        // The pool is switched on only after its three prototypes are added.
        poolObject.SetActive(true);

        // Taking element 1 with text data writes that text into the text display right away.
        pool.GetAnElement(new TutorialSetTextRoadElementData { ElementId = 1, TutorialText = "Swipe up to jump" }, new Vector2(50, 0));
        Assert.Equal("Swipe up to jump", text.text);

        GameInput input = GameInput.Current;
        // AbilityLock true turns the power-up tap off and DownButton false turns the down tap off,
        // while the unset UpButton leaves the up tap on.
        pool.GetAnElement(new TutorialSetButtonsRoadElementData { ElementId = 2, AbilityLock = true, DownButton = false }, new Vector2(50, 0));
        Assert.Equal((false, false, true), (input.ActiveTapPowerup, input.ActiveTapDown, input.ActiveTapUp));
        // Taking id 2 again applies the new data: lock off turns the power-up tap back on, the
        // unset DownButton turns down on, and UpButton false turns up off.
        pool.GetAnElement(new TutorialSetButtonsRoadElementData { ElementId = 2, AbilityLock = false, UpButton = false }, new Vector2(60, 0));
        Assert.Equal((true, true, false), (input.ActiveTapPowerup, input.ActiveTapDown, input.ActiveTapUp));

        // ButtonToHighLight indexes the highlight array, so 2 selects DownHighlight alone.
        var data = new TutorialHighLightButtonRoadElementData { ElementId = 3, ButtonToHighLight = 2, MessageText = "Tap to dive", Position = new Vector2(3, 1) };
        RoadElement highlight = pool.GetAnElement(data, new Vector2(50, 0));
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(highlights, h => h.activeSelf));
        Assert.Equal("Tap to dive", message.text);
        // The element's position is the segment origin plus the data position: (50, 0) + (3, 1).
        Assert.Equal(new Vector3(53, 1, 0), highlight.transform.position);
    }

    // An old element of kind T at local x under the original segment, with the design prototype of its kind.
    private static T Old<T, TDesign>(Transform segment, float x, float xCorrection = 0) where T : RoadElementUpgradeAssitant where TDesign : RoadElementDesign
    {
        // The child sits at local x under the old segment and also gets a DesignElement component.
        T assistant = Child(typeof(T).Name, segment, new Vector3(x, 0, 0)).gameObject.AddComponent<T>();
        assistant.gameObject.AddComponent<DesignElement>();
        // Each assistant gets its own new design prototype of the matching kind.
        Set(assistant, "roadElementDesignPrototype", new GameObject(typeof(TDesign).Name).AddComponent<TDesign>());
        Set(assistant, "xCorrection", xCorrection);
        return assistant;
    }

    // A component of the old element (on a child if asked), set in the assistant's field.
    private static C Part<C>(RoadElementUpgradeAssitant assistant, string field, bool onChild = false) where C : Component
    {
        // With onChild a new child named after the field is created, so Part<Transform> with
        // onChild yields that child's transform.
        GameObject owner = onChild ? Child(field, assistant.transform, Vector3.zero).gameObject : assistant.gameObject;
        // An existing component is reused, so repeated calls for one type on the same object share
        // it.
        C part = owner.GetComponent<C>() ?? owner.AddComponent<C>();
        Set(assistant, field, part);
        return part;
    }

    /// <summary>
    /// Range, Mover and Hit each set one value on the old element's trigger, mover or interactive
    /// item, creating that part on first use.
    /// </summary>
    private static void Range(RoadElementUpgradeAssitant assistant, float distance) => Part<HorizontalRangeTrigger>(assistant, "horizontalRangeTrigger").TriggerDistance = distance;

    private static void Mover(RoadElementUpgradeAssitant assistant, float x) => Part<LinearMover>(assistant, "linearMover").Velocity = new Vector3(x, 0, 0);

    private static void Hit(RoadElementUpgradeAssitant assistant, PlayerCollisionEvent hit) => Part<InteractiveItem>(assistant, "interactiveItem").PlayerCollisionEvent = hit;

    [Fact]
    public void UpgradeNowRebuildsTheSegmentDesignFromEveryKindOfOldElement()
    {
        // Old segment at (50, 3, 0); the element positions below are local to it.
        GameObject original = Inactive("OldSegment");
        original.transform.position = new Vector3(50, 3, 0);
        // The 20.48 length is what the design is expected to carry over.
        Set(original.AddComponent<RoadSegment>(), "segmentLength", 20.48f);
        Transform o = original.transform;

        // Each line creates one old element at local x 1 to 14, in the order the design children
        // are read back below.
        var dragon = Old<BabyDragonRoadElementUpgrade, BabyDragonRoadElementDesign>(o, 1); Part<TimeTrigger>(dragon, "timeTrigger").CountDownTime = 1.5f;
            Range(dragon, 6); Hit(dragon, PlayerCollisionEvent.HitDeadlyObstacle);
        var ball = Old<BallDemonElementUpgrade, BallDemonRoadElementDesign>(o, 2); Range(ball, 5); Part<VerticalBouncing>(ball, "verticalBouncing").Gravity = -9;
            Hit(ball, PlayerCollisionEvent.HitSemiDeadlyObstacle);
        var coin = Old<CoinRoadElementUpgrade, CoinRoadElementDesign>(o, 3); Part<BoxCollider2D>(coin, "boxCollider2D").size = new Vector2(3, 1.1f);
            Set(coin, "colliderDefaultSize", new Vector2(2, 1));
        var flying = Old<GearSatanFlyingRoadElementUpgrade, GearSatanFlyingRoadElementDesign>(o, 4); Mover(flying, -3); Range(flying, 8);
            Hit(flying, PlayerCollisionEvent.HitDeadlyObstacle);
        var running = Old<GearSatanRunningRoadElementUpgrade, GearSatanRunningRoadElementDesign>(o, 5); Mover(running, -4); Range(running, 9);
        var boy = Old<HellBoyRoadElementUpgrade, HellBoyRoadElementDesign>(o, 6); Part<MoveBetween>(boy, "moveBetween").Duration = 1.5f;
            Part<Transform>(boy, "startTransform", true).localPosition = new Vector3(0, 4, 0);
            Part<Transform>(boy, "endTransform", true).localPosition = new Vector3(0, 1, 0); Range(boy, 5);
        var cat = Old<HellCatRoadElementUpgrade, HellCatRoadElementDesign>(o, 7); Mover(cat, -2); UpDown upDown = Part<UpDown>(cat, "upDown");
            (upDown.MinY, upDown.MaxY, upDown.PeriodDuration, upDown.InitialPosition, upDown.InitialDirection) = (-1.5f, 2, 0.6f, 0.25f, false); Range(cat, 10);
        // The ice element gets y -2, a 30° rotation and a flipped y scale, to show which transform
        // values survive the upgrade.
        var ice = Old<IceHellRoadElementUpgrade, IceHellRoadElementDesign>(o, 8); ice.transform.localPosition = new Vector3(8, -2, 0);
            ice.transform.rotation = Quaternion.Euler(0, 0, 30); ice.transform.localScale = new Vector3(1, -1, 1);
        Part<PlayerSpeedUp>(Old<PlayerSpeedUpRoadElementUpgrade, PlayerSpeedUpRoadElementDesign>(o, 9), "playerSpeedUp").AddingSpeed = 3;
        // The spear has an x correction of 7 and an indicator child at -1.5 with its own
        // correction of 0.5.
        var spear = Old<SpearRoadElementUpgrade, SpearRoadElementDesign>(o, 10, 7); Mover(spear, -20); Range(spear, 4);
            Part<TimeTrigger>(spear, "toActionTimeTrigger", true).CountDownTime = 0.8f; Part<TimeTrigger>(spear, "toCriticalTimeTrigger", true).CountDownTime = 2;
            Part<Transform>(spear, "indicatorTransform", true).localPosition = new Vector3(-1.5f, 0, 0); Set(spear, "indicatorTransformXCorrection", 0.5f);
        var plain = Old<TransformOnlyRoadElementUpgrade, TransformOnlyRoadElementDesign>(o, 11, 2); plain.transform.localPosition = new Vector3(11, 1, 0);
            plain.transform.localScale = new Vector3(1.5f, 2, 1); plain.transform.rotation = Quaternion.Euler(0, 0, 90);
        // Tutorial elements are read from their item components: button 1 with its message, the
        // four button flags, and the text.
        var highlightItem = Part<TutorialButtonsHighlightRoadLineItem>(Old<TutorialHighLightButtonRoadElementUpgrade, TutorialHighLightButtonRoadElementDesign>(o, 12), "tutorialButtonsHighlightItem");
            (highlightItem.Button, highlightItem.MessageText) = (1, "Up!");
        var buttonsItem = Part<TutorialButtonsActivationRoadLineItem>(Old<TutorialSetButtonsRoadElementUpgrade, TutorialSetButtonsRoadElementDesign>(o, 13), "tutorialButtonsActivationItem");
            (buttonsItem.AbilityButton, buttonsItem.DownButton, buttonsItem.UpButton, buttonsItem.AbilityLock) = (false, true, false, false);
        Part<TutorialTextRoadLineItem>(Old<TutorialSetTextRoadElementUpgrade, TutorialSetTextRoadElementDesign>(o, 14), "tutorialTextRoadLineItem").TutorialText = "Hello";

        // The design sits at (100, 0, 0), so rebuilt positions are measured from there.
        GameObject designObject = new GameObject("SegmentDesign");
        designObject.transform.position = new Vector3(100, 0, 0);
        RoadSegmentUpgradeAssitant upgrader = designObject.AddComponent<RoadSegmentUpgradeAssitant>();
        // The upgrader's object is expected to hold the RoadSegmentDesign that receives the
        // rebuilt elements.
        RoadSegmentDesign segmentDesign = designObject.GetComponent<RoadSegmentDesign>();
        Call(upgrader, "Reset");
        Set(upgrader, "originalRoadSegment", original.GetComponent<RoadSegment>());
        // A leftover child that the upgrade must remove.
        Transform stale = Child("Stale", designObject.transform, Vector3.zero);

        // Two runs must give the same result: old children are cleared each time, so there are 14
        // elements, not 28.
        upgrader.UpgradeNow();
        upgrader.UpgradeNow();
        // A destroyed UnityEngine.Object compares equal to null, and this holds with no frame
        // stepped, so the leftover is removed immediately.
        Assert.True(stale == null);
        Assert.Equal(20.48f, segmentDesign.Length);
        // Design children follow the old elements' order, so index i is the element created at
        // local x i + 1.
        RoadElementDesign[] designs = segmentDesign.GetComponentsInChildren<RoadElementDesign>();
        Assert.Equal(14, segmentDesign.GetRoadSegmentData().RoadElementsData.Length);

        var d0 = (BabyDragonRoadElementDesign)designs[0];
        // Dragon: countdown 1.5 becomes timeToAttack, trigger distance 6 is copied, and
        // HitDeadlyObstacle becomes deadly true.
        Assert.Equal((1.5f, 6f, true), (d0.timeToAttack, d0.triggerDistance, d0.deadly));
        var d1 = (BallDemonRoadElementDesign)designs[1];
        // Ball: gravity -9 becomes 9, and a semi-deadly hit becomes deadly false.
        Assert.Equal((9f, 5f, false), (d1.gravity, d1.triggerDistance, d1.deadly));
        var d2 = ((CoinRoadElementDesign)designs[2]).data;
        // Coin: collider width 3 over default width 2 gives ColliderScaleX 1.5; ColliderScaleY is
        // expected to be 1.
        Assert.Equal((1.5f, 1f), (d2.ColliderScaleX, d2.ColliderScaleY));
        var d3 = (GearSatanFlyingRoadElementDesign)designs[3];
        // Flying velocity -3 is stored as speed 3; the running one likewise turns -4 into 4.
        Assert.Equal((3f, 8f, true), (d3.speed, d3.triggerDistance, d3.deadly));
        var d4 = (GearSatanRunningRoadElementDesign)designs[4];
        Assert.Equal((4f, 9f), (d4.speed, d4.triggerDistance));
        var d5 = (HellBoyRoadElementDesign)designs[5];
        // HellBoy: movingDistance is start y 4 minus end y 1 = 3; duration and trigger distance
        // are copied.
        Assert.Equal((3f, 1.5f, 5f), (d5.movingDistance, d5.movingDuration, d5.triggerDistance));
        var d6 = (HellCatRoadElementDesign)designs[6];
        // HellCat: the UpDown values are copied as they are, and velocity -2 becomes
        // horizontalSpeed 2.
        Assert.Equal((-1.5f, 2f, 0.6f, 0.25f, false, 2f, 10f), (d6.minY, d6.maxY, d6.periodDuration, d6.initialPosition, d6.initialDirection, d6.horizontalSpeed, d6.triggerDistance));
        // Ice: placed at design x 100 + local 8 with local y -2, so the old segment's y of 3 is
        // not added; its rotation drops to identity while the flipped scale stays.
        Assert.Equal((new Vector3(108, -2, 0), Quaternion.identity, new Vector3(1, -1, 1)), (designs[7].transform.position, designs[7].transform.rotation, designs[7].transform.localScale));
        Assert.Equal(3f, ((PlayerSpeedUpRoadElementDesign)designs[8]).PlayerSpeedUpData.SpeedToAdd);
        var d9 = (SpearRoadElementDesign)designs[9];
        // Spear: toCriticalTimeTrigger's 2 becomes timeFromAppearToCritical and
        // toActionTimeTrigger's 0.8 becomes timeFromCriticalToAction; velocity -20 becomes 20, and
        // after the corrections its x is 108.
        Assert.Equal((4f, 20f, 2f, 0.8f, 108f), (d9.triggerDistance, d9.speed, d9.timeFromAppearToCritical, d9.timeFromCriticalToAction, d9.transform.position.x));
        // Transform-only element: with its correction it lands at x 108, y 1, and unlike ice it
        // keeps its scale and its 90° rotation.
        Assert.Equal((new Vector3(108, 1, 0), new Vector3(1.5f, 2, 1)), (designs[10].transform.position, designs[10].transform.localScale));
        Assert.Equal(90f, designs[10].transform.rotation.eulerAngles.z, 3);
        var d11 = ((TutorialHighLightButtonRoadElementDesign)designs[11]).Data;
        Assert.Equal((1, "Up!"), (d11.ButtonToHighLight, d11.MessageText));
        var d12 = ((TutorialSetButtonsRoadElementDesign)designs[12]).Data;
        Assert.Equal((false, true, false, false), (d12.AbilityButton, d12.DownButton, d12.UpButton, d12.AbilityLock));
        Assert.Equal("Hello", ((TutorialSetTextRoadElementDesign)designs[13]).Data.TutorialText);
    }

    [Fact]
    public void RoadElementResetFindsItsArealObjectAndPathsSplitIntoFolderAndFile()
    {
        RoadElement element = Inactive("Element").AddComponent<TransformOnlyRoadElement>();
        // Reset is expected to find the ArealActivationObject on the same object and store it.
        element.Reset();
        Assert.Same(element.GetComponent<ArealActivationObject>(), element.ArealActivationObject);

        Assert.Equal("Assets/Data", StringHelper.ExtractFolderPath("Assets/Data/segment.bytes"));
        // A path with no separator has an empty folder.
        Assert.Equal(string.Empty, StringHelper.ExtractFolderPath("segment.bytes"));
        // true keeps the extension; false cuts at the first dot, so a.b.txt gives a, and the
        // separator can be passed in, here a backslash.
        Assert.Equal("segment.bytes", StringHelper.ExtractFileName("Assets/Data/segment.bytes", true));
        Assert.Equal("a", StringHelper.ExtractFileName(@"C:\Data\a.b.txt", false, '\\'));
    }
}
