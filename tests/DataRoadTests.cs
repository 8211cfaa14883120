/*
 * Checks the road data pipeline end to end: segment designs export to text assets that read back,
 * repositories serve story, random and endless orders, the spawner lays segments along a moving
 * player while elements wake and sleep around it, and each element kind applies its data when
 * taken from the pool. Design and Segment make exported segments, Repo fills repositories,
 * Prototype and Part wire element prototypes, Pool builds the pool, Take fetches an element and
 * checks its placement, and Road assembles a story-mode road. The player and pool fields are
 * filled by Road and the element tests and read by later helpers, and Dispose clears the static
 * GameSetting that Road sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.Elements;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.RoadLine.SegmentsDataReposity;
using GALDETRO.GamePlay.Tutorial;
using GALDETRO.Pooling.Resetter;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;
using Story = GALDETRO.GamePlay.RoadLine.SegmentsDataReposity.StoryRoadSegmentDataReposity;

namespace GALDETRO.Tests
{
    public class DataRoadTests : EngineTest
    {
        /// <summary>
        /// Road replaces the static GameSetting.CurrentSetting, so it is cleared before the base
        /// cleanup to keep it from reaching other tests.
        /// </summary>
        public override void Dispose()
        {
            GameSetting.CurrentSetting = null;
            base.Dispose();
        }

        [Fact]
        public void SegmentDesignExportsSortedDataThatReadsBack()
        {
            var design = new GameObject("Segment").AddComponent<RoadSegmentDesign>();
            // The segment's own position (50, 2) does not enter the exported element positions,
            // which stay local.
            design.transform.position = new Vector3(50, 2, 0);
            design.Length = 20.48f;
            Design<CoinRoadElementDesign>(design, 1, 3, 1).data.ColliderScaleX = 2;
            Design<SpearRoadElementDesign>(design, 2, 8, 0).speed = 25;
            Design<HellCatRoadElementDesign>(design, 3, 5, -1).horizontalSpeed = 2;
            Transform pet = Design<TransformOnlyRoadElementDesign>(design, 23, 1, 0).transform;
            pet.localScale = new Vector3(2, 2, 1);
            pet.rotation = Quaternion.Euler(0, 0, 90);
            Design<TutorialSetTextRoadElementDesign>(design, 4, 6, 0).Data.TutorialText = "Jump";
            // A disabled coin at x 7 would sort between 8 and 6; its absence from the export shows
            // that inactive elements are skipped.
            Design<CoinRoadElementDesign>(design, 1, 7, 0).gameObject.SetActive(false);

            // Export(true) stores the asset on the design, and reading the same asset twice
            // returns the same data object.
            TextAsset asset = design.Export(true);
            RoadSegmentData data = RoadSegmentData.GetFromTextAsset(asset);

            Assert.Same(asset, Get(design, "outputTextAsset"));
            Assert.Same(data, RoadSegmentData.GetFromTextAsset(asset));
            Assert.Equal(20.48f, data.Length);
            Assert.True(data.ContainPetSummoner);
            // Elements are ordered by local x from largest to smallest: spear 8, text 6, cat 5,
            // coin 3, the id 23 element 1.
            Assert.Equal(new[] { 2, 4, 3, 1, 23 }, data.RoadElementsData.Select(e => e.ElementId));
            RoadElementData[] all = data.RoadElementsData;
            // Spear speed 25 and cat speed 2 are exported with the sign flipped, while
            // ColliderScaleX stays 2.
            Assert.Equal((-25f, "Jump", -2f, 2f), (((SpearRoadElementData)all[0]).Speed, ((TutorialSetTextRoadElementData)all[1]).TutorialText,
                ((HellCatRoadElementData)all[2]).HorizontalSpeed, ((CoinRoadElementData)all[3]).ColliderScaleX));
            // Position is the local (5, -1), scale drops z to give (2, 2), and rotation keeps the
            // z angle, 90.
            Assert.Equal((new Vector2(5, -1), new Vector2(2, 2)), (all[2].Position, all[4].Scale));
            Assert.Equal(90f, all[4].Rotation, 3);

            // Bytes of a serialized StringBuilder are not segment data, so reading them throws
            // SerializationException.
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new System.Text.StringBuilder("x"));
            Assert.Throws<SerializationException>(() => RoadSegmentData.GetFromTextAsset(new TextAsset(stream.ToArray())));
        }

        [Fact]
        public void RepositoriesGiveStoryRandomAndEndlessOrders()
        {
            // Seeding Unity's random makes the random and endless draws repeat from run to run.
            Random.InitState(5);
            TextAsset a = Segment(1, 1), b = Segment(2, 1), c = Segment(3, 1), d = Segment(3.5f, 1);
            // A story repository gives its segments in order and, once they run out, segments of
            // length 10.24.
            Assert.Equal(new[] { 1f, 2f, 10.24f, 10.24f }, Lengths(Repo<Story>(a, b), 4));
            // Twenty random draws are expected to contain both lengths and no other.
            float[] random = Lengths(Repo<RandomRoadSegmentDataReposity>(a, b), 20);
            Assert.Equal(new[] { 1f, 2f }, random.Distinct().OrderBy(l => l));

            // Levels 1, 1 and 2 tag the three story repositories, and the loop repository follows
            // them.
            var endless = ScriptableObject.CreateInstance<EndlessRoadSegmentDataReposity>();
            ((List<Story>)Get(endless, "allStoryRoadSegmentsData")).AddRange(new[] {
                Repo<Story>(a), Repo<Story>(b), Repo<Story>(c, d) });
            ((List<int>)Get(endless, "levels")).AddRange(new[] { 1, 1, 2 });
            ((List<Story>)Get(endless, "loopRoadSegmentsData")).Add(Repo<Story>(Segment(9, 1)));
            // The first draw comes from one of the two level-1 repositories, chosen at random; the
            // level-2 repository then plays in order, 3 and 3.5, and the loop repeats 9 from then
            // on.
            float[] lengths = Lengths(endless, 6);
            Assert.Contains(lengths[0], new[] { 1f, 2f });
            Assert.Equal(new[] { 3f, 3.5f, 9f, 9f, 9f }, lengths.Skip(1));
            ((List<int>)Get(endless, "levels")).Add(3);
            // With a fourth level, 3, against three story repositories, Initialize is expected to
            // throw exactly Exception.
            Assert.Throws<Exception>(() => endless.Initialize());
        }

        [Fact]
        public void SpawnerLaysSegmentsAndElementsComeAndSleepInTheWindow()
        {
            // Two segments with coins of id 1 at local x 2 and 6, then a segment holding only the
            // id 23 element.
            var spawner = Road(Segment(10, 1, 2, 6), Segment(10, 1, 2, 6), Segment(10, 23, 5));
            var segments = (List<RoadSegmentHandler>)Get(spawner, "spawnedSegments");
            // The pool's list for id 1 holds the idle coins; it starts with the two instances the
            // pooling instruction asks for.
            var coins = ((Dictionary<int, List<RoadElement>>)Get(Get(spawner, "roadElementsPool"), "elementsDictionary"))[1];
            Assert.Equal(2, coins.Count);

            Frames(60); // player at 6: the coin at 12 is in the window, the one at 16 not yet
            // Segments are laid end to end from x 10, each 10 long.
            Assert.Equal(new[] { 10f, 20f }, segments.Select(s => s.RoadSegmentPosition.x));
            RoadElement coin = Assert.Single((List<RoadElement>)Get(segments[0], "activeElements"));
            // The coin at local 2 of the segment at 10 sits at x 12, and its y is the road line's
            // -2.
            Assert.Equal(new Vector3(12, -2, 0), coin.transform.position);
            // Taking that coin leaves one idle coin in the pool.
            Assert.Single(coins);

            Frames(190); // player at 25: the coin at 12 has left the window; the pet segment ends the road
            Assert.False(coin.gameObject.activeSelf);
            // The coin at 16 is now the first segment's only active element.
            Assert.Equal(16f, Assert.Single((List<RoadElement>)Get(segments[0], "activeElements")).transform.position.x);
            Assert.Equal(new[] { 10f, 20f, 30f }, segments.Select(s => s.RoadSegmentPosition.x));

            Frames(300); // player at 55: the first segment is culled, still no segment after the pet
            Assert.Equal(new[] { 20f, 30f }, segments.Select(s => s.RoadSegmentPosition.x));

            // Clearing removes every segment at once; the next frame lays a new one near the
            // player.
            spawner.ClearAllSegmentsAndResetPosition();
            Assert.Empty(segments);
            Frames(1);
            // The new segment starts 10 ahead of the player at 55 and has the 10.24 length the
            // story repository gives once its list is used up.
            Assert.Equal(65f, Assert.Single(segments).RoadSegmentPosition.x, 1);
            Assert.Equal(10.24f, segments[0].Length);

            // While paused, 100 frames lay no segment even though the player keeps moving.
            spawner.PauseSpawning();
            Frames(100);
            Assert.Single(segments);
            float resumedAt = player.position.x;
            spawner.ResumeSpawning();
            Frames(1);
            // Resuming lays the next segment 10 ahead of the player's current x.
            Assert.Equal(resumedAt + 10, segments.Last().RoadSegmentPosition.x, 3);
        }

        [Fact]
        public void EachElementKindTakesItsData()
        {
            // Prototypes for thirteen kinds are built under one inactive root with ids 1 to 13;
            // each Part call wires the component its element reads.
            GameObject root = Inactive("Prototypes");
            var dragon = Prototype<BabyDragonRoadElement>(root, 1);
            Part<TimeTrigger>(dragon); Part<HorizontalRangeTrigger>(dragon); Part<InteractiveItem>(dragon);
            var demon = Prototype<BallDemonRoadElement>(root, 2);
            Part<VerticalBouncing>(demon, true); Part<HorizontalRangeTrigger>(demon); Part<InteractiveItem>(demon);
            Part<SpinerZ>(Prototype<DemoElement>(root, 3), true);
            var flying = Prototype<GearSatanFlyingRoadElement>(root, 4);
            Part<LinearMover>(flying); Part<HorizontalRangeTrigger>(flying); Part<InteractiveItem>(flying);
            var running = Prototype<GearSatanRunningRoadElement>(root, 5);
            Part<LinearMover>(running); Part<HorizontalRangeTrigger>(running);
            var boy = Prototype<HellBoyRoadElement>(root, 6);
            // The boy's MoveBetween targets the end transform child, so the data can place it
            // relative to the start child at local y 1.
            Part<MoveBetween>(boy, true).EndTransform = Part<Transform>(boy, true, "endTransform");
            Part<Transform>(boy, true, "startTransform").localPosition = new Vector3(0, 1, 0); Part<HorizontalRangeTrigger>(boy);
            var cat = Prototype<HellCatRoadElement>(root, 7);
            Part<UpDown>(cat, true); Part<HorizontalRangeTrigger>(cat); Part<LinearMover>(cat);
            Prototype<IceHellRoadElement>(root, 8); Prototype<IceHellDynamicRoadElement>(root, 9);
            Part<PlayerSpeedUp>(Prototype<PlayerSpeedUpRoadElement>(root, 10));
            var spear = Prototype<SpearRoadElement>(root, 11);
            Part<LinearMover>(spear); Part<HorizontalRangeTrigger>(spear);
            Part<TimeTrigger>(spear, true, "toCriticalTimeTrigger"); Part<TimeTrigger>(spear, true, "toActionTimeTrigger");
            Prototype<StoneItemRoadElement>(root, 12); Prototype<TransformOnlyRoadElement>(root, 13);
            // Range triggers and the demon's bouncing ground are given the root as their reference
            // transform.
            foreach (HorizontalRangeTrigger trigger in root.GetComponentsInChildren<HorizontalRangeTrigger>(true))
            {
                Set(trigger, "targetTransform", root.transform);
            }
            Set(demon.GetComponentInChildren<VerticalBouncing>(true), "ground", root.transform);
            pool = Pool(root);

            // Dragon: TimeToAttack becomes the countdown, and with Deadly unset the hit is
            // semi-deadly.
            var e = Take(1, new BabyDragonRoadElementData { TimeToAttack = 4, HorizontalTriggerDistance = 9 }, false, true);
            Assert.Equal((4f, 9f, Semi), (e.GetComponent<TimeTrigger>().CountDownTime, Reach(e), Hit(e)));
            // Ball demon gravity is taken as given, -20, and Deadly true gives a deadly hit.
            e = Take(2, new BallDemonRoadElementData { Gravity = -20, HorizontalRangeTriggerDistance = 5, Deadly = true }, false, true);
            Assert.Equal((-20f, 5f, Deadly), (e.GetComponentInChildren<VerticalBouncing>().Gravity, Reach(e), Hit(e)));
            Assert.Equal(90f, Take(3, new DemoElementData { AngularSpeed = 90 }, true, true).GetComponentInChildren<SpinerZ>().AngularVelocity);
            // Flying and running speeds go into the mover's x velocity as given.
            e = Take(4, new GearSatanFlyingRoadElementData { Speed = -3, HorizontalRangeTriggerDistance = 6 }, true, true);
            Assert.Equal((-3f, 6f, Semi), (Speed(e), Reach(e), Hit(e)));
            e = Take(5, new GearSatanRunningRoadElementData { Speed = -4, HorizontalRangeTriggerDistance = 8 }, false, true);
            Assert.Equal((-4f, 8f), (Speed(e), Reach(e)));
            e = Take(6, new HellBoyRoadElementData { MovingDistance = 2, MovingDuration = 1.5f, HorizontalTriggerDistance = 3 }, false, true);
            MoveBetween moveBetween = e.GetComponentInChildren<MoveBetween>(true);
            Assert.Equal((1.5f, 3f), (moveBetween.Duration, Reach(e)));
            // The end transform is placed MovingDistance below the start transform: start minus 2
            // on y.
            Assert.Equal(((Transform)Get(e, "startTransform")).position + Vector3.down * 2, moveBetween.EndTransform.position);
            e = Take(7, new HellCatRoadElementData { MinY = -2, MaxY = 1, PeriodDuration = 2, InitialPosition = 0.25f, HorizontalSpeed = -1, HorizontalTriggerDistance = 4 }, false, true);
            UpDown upDown = e.GetComponentInChildren<UpDown>();
            Assert.Equal((-2f, 1f, 2f, false, -1f, 4f), (upDown.MinY, upDown.MaxY, upDown.PeriodDuration, upDown.InitialDirection, Speed(e), Reach(e)));
            // InitialPosition 0.25 of the way from MinY -2 to MaxY 1 gives local y -2 + 0.25 × 3 =
            // -1.25.
            Assert.Equal(-1.25f, upDown.transform.localPosition.y);
            Take(8, new IceHellRoadElementData(), false, true);
            Take(9, new IceHellDynamicRoadElementData(), false, true);
            Assert.Equal(3f, Take(10, new PlayerSpeedUpRoadElementData { SpeedToAdd = 3 }, true, true).GetComponent<PlayerSpeedUp>().AddingSpeed);
            RoadElement spearElement = Take(11, new SpearRoadElementData { Speed = -30, HorizontalRangeTriggerDistance = 4, TimeFromAppearToCritical = 2, TimeFromCriticalToAction = 0.5f }, true, true);
            Assert.Equal((-30f, 4f, 2f, 0.5f), (Speed(spearElement), Reach(spearElement),
                ((TimeTrigger)Get(spearElement, "toCriticalTimeTrigger")).CountDownTime, ((TimeTrigger)Get(spearElement, "toActionTimeTrigger")).CountDownTime));
            // The stone takes neither rotation nor scale.
            Take(12, new StoneItemRoadElementData(), false, false);
            Take(13, new TransformOnlyRoadElementData(), true, true);

            Frames(1);
            // The expected value is one frame of 0.02 s at speed -30: 101 - 0.6.
            Assert.Equal(101 - 30 * 0.02f, spearElement.transform.position.x, 3);
        }

        [Fact]
        public void ReusedElementComesBackWithItsPartsAtTheirSavedState()
        {
            // One transform-only prototype with a lamp child carrying the resetters, a spinner, a
            // sprite and a red tinter whose Reset is called.
            GameObject root = Inactive("Prototypes");
            GameObject lamp = Inactive("Lamp", Prototype<TransformOnlyRoadElement>(root, 1).transform);
            lamp.SetActive(true);
            lamp.AddComponent<SelfActivationResetter>();
            lamp.AddComponent<ComponentsActivationResetter>();
            lamp.AddComponent<SpinerZ>();
            lamp.AddComponent<SpriteRenderer>();
            Call(Set(lamp.AddComponent<SpriteTinter>(), "tintColor", Color.red), "Reset");
            pool = Pool(root);

            RoadElement element = Take(1, new TransformOnlyRoadElementData(), true, true);
            Transform clonedLamp = element.transform.GetChild(0);
            // Tint the clone red, disable its spinner and hide the lamp before the element sleeps.
            clonedLamp.GetComponent<SpriteTinter>().Tint();
            clonedLamp.GetComponent<SpinerZ>().enabled = false;
            clonedLamp.gameObject.SetActive(false);
            element.Sleep();

            // On reuse the resetters restore the lamp's active state, the spinner's enabled flag
            // and the sprite's white color.
            Assert.Same(element, Take(1, new TransformOnlyRoadElementData(), true, true));
            Assert.True(clonedLamp.gameObject.activeSelf);
            Assert.True(clonedLamp.GetComponent<SpinerZ>().enabled);
            Assert.Equal(Color.white, clonedLamp.GetComponent<SpriteRenderer>().color);
        }

        /// <summary>
        /// Short names for the two hit outcomes compared in the element test.
        /// </summary>
        private const PlayerCollisionEvent Semi = PlayerCollisionEvent.HitSemiDeadlyObstacle, Deadly = PlayerCollisionEvent.HitDeadlyObstacle;
        /// <summary>
        /// Set by Road and read by the spawner test to measure where a segment lands after
        /// resuming.
        /// </summary>
        private Transform player;
        /// <summary>
        /// Set by each element test and read by Take.
        /// </summary>
        private RoadElementsPool pool;

        /// <summary>
        /// Reach, Speed and Hit read the trigger distance, the mover's original x velocity and the
        /// collision event from the element's root object.
        /// </summary>
        private static float Reach(RoadElement e) => e.GetComponent<HorizontalRangeTrigger>().TriggerDistance;
        private static float Speed(RoadElement e) => e.GetComponent<LinearMover>().Velocity.OriginalVector.x;
        private static PlayerCollisionEvent Hit(RoadElement e) => e.GetComponent<InteractiveItem>().PlayerCollisionEvent;

        /// <summary>
        /// Adds a design child of the segment with the given id at local (x, y); SetParent with
        /// false keeps the local placement.
        /// </summary>
        private static T Design<T>(RoadSegmentDesign segment, int id, float x, float y) where T : RoadElementDesign
        {
            T design = new GameObject(typeof(T).Name).AddComponent<T>();
            Set(design, "elementId", id);
            design.transform.SetParent(segment.transform, false);
            design.transform.localPosition = new Vector3(x, y, 0);
            return design;
        }

        /// <summary>
        /// Builds a segment of the given length with one transform-only design of the given id per
        /// x, exports it and destroys the design object, so only the asset is left; without xs the
        /// segment is empty.
        /// </summary>
        internal static TextAsset Segment(float length, int id, params float[] xs)
        {
            var design = new GameObject("Design").AddComponent<RoadSegmentDesign>();
            design.Length = length;
            foreach (float x in xs)
            {
                Design<TransformOnlyRoadElementDesign>(design, id, x, 0);
            }
            TextAsset asset = design.Export(true);
            UnityEngine.Object.DestroyImmediate(design.gameObject);
            return asset;
        }

        /// <summary>
        /// Creates a repository whose text asset list holds the given assets in order.
        /// </summary>
        private static T Repo<T>(params TextAsset[] assets) where T : RoadSegmentDataReposity
        {
            T repository = ScriptableObject.CreateInstance<T>();
            ((List<TextAsset>)Get(repository, "roadSegmentsDataTextAsset")).AddRange(assets);
            return repository;
        }

        /// <summary>
        /// Draws count segments in a row and returns their lengths, so each call advances the
        /// repository.
        /// </summary>
        private static float[] Lengths(RoadSegmentDataReposity repository, int count)
        {
            return Enumerable.Range(0, count).Select(i => repository.NextRoadSegmentData().Length).ToArray();
        }

        /// <summary>
        /// Creates the prototype inactive under root, resets it and its ArealActivationObject, sets
        /// id and backToPoolWhenSleep, then switches it on; it stays inactive in the hierarchy
        /// while root is inactive.
        /// </summary>
        private static T Prototype<T>(GameObject root, int id) where T : RoadElement
        {
            T element = Inactive(typeof(T).Name, root.transform).AddComponent<T>();
            element.Reset();
            element.ArealActivationObject.Reset();
            Set(element, "elementId", id);
            Set(element, "backToPoolWhenSleep", true);
            element.gameObject.SetActive(true);
            return element;
        }

        private static T Part<T>(RoadElement element, bool child = false, string field = null) where T : Component
        {
            // Without a field name the type name with its first letter lower-cased is used, so
            // TimeTrigger gives timeTrigger.
            field = field ?? char.ToLower(typeof(T).Name[0]) + typeof(T).Name.Substring(1);
            GameObject owner = child ? Inactive(field, element.transform) : element.gameObject;
            owner.SetActive(true);
            // A Transform can't be added, so the owner's own transform is used.
            T part = typeof(T) == typeof(Transform) ? (T)(Component)owner.transform : owner.AddComponent<T>();
            Set(element, field, part);
            return part;
        }

        /// <summary>
        /// Points the pool at the prototype root and calls RoadElementPrototypes before either
        /// object is on; the root is switched on before the pool.
        /// </summary>
        private static RoadElementsPool Pool(GameObject prototypeRoot)
        {
            GameObject poolObject = Inactive("Pool");
            RoadElementsPool pool = poolObject.AddComponent<RoadElementsPool>();
            Set(pool, "roadElementsPrototypeRoot", prototypeRoot.transform);
            Call(pool, "RoadElementPrototypes");
            prototypeRoot.SetActive(true);
            poolObject.SetActive(true);
            return pool;
        }

        /// <summary>
        /// Every take uses position (1, 2), rotation 30 and scale (2, 3) at segment (100, 0), so
        /// the position must be (101, 2, 0); the flags say whether this kind applies rotation and
        /// scale or keeps 0 and one.
        /// </summary>
        private RoadElement Take(int id, RoadElementData data, bool rotation, bool scale)
        {
            data.ElementId = id;
            data.Position = new Vector2(1, 2);
            data.Rotation = 30;
            data.Scale = new Vector2(2, 3);
            RoadElement element = pool.GetAnElement(data, new Vector2(100, 0));
            Assert.Equal(new Vector3(101, 2, 0), element.transform.position);
            Assert.Equal(rotation ? 30f : 0f, element.transform.rotation.eulerAngles.z, 3);
            Assert.Equal(scale ? new Vector3(2, 3, 1) : Vector3.one, element.transform.localScale);
            return element;
        }

        /// <summary>
        /// StoryId 1 is expected to select the second story repository, the one holding assets; the
        /// first holds a segment of length 1.
        /// </summary>
        private RoadSegmentHandlersSpawner Road(params TextAsset[] assets)
        {
            var setting = ScriptableObject.CreateInstance<GameSetting>();
            setting.GameMode = GameMode.Story;
            setting.StoryId = 1;
            object instruction = Get(setting, "roadElementPoolingInstruction");
            // Pooling instruction: keep two instances of element id 1 ready.
            Set(instruction, "elementsId", new[] { 1 });
            Set(instruction, "numberOfInitialInstances", new[] { 2 });
            GameSetting.CurrentSetting = setting;

            player = Inactive("Player").transform;
            player.gameObject.AddComponent<LinearMover>();
            GameObject line = Inactive("RoadLine");
            // The road line sits at y -2 and follows only the player's x.
            line.transform.position = new Vector3(0, -2, 0);
            line.AddComponent<RoadLineController>();
            var follower = line.GetComponent<ObjectFollowerSimple>();
            follower.TargetTransform = player;
            follower.FollowPositonY = false;
            GameObject areal = Inactive("ArealActivation");
            // Areal activation measures from the player.
            Set(areal.AddComponent<ArealActivationGlobal>(), "referenceTransform", player);
            GameObject prototypes = Inactive("Prototypes");
            // Prototypes for the coin, id 1, and the element that ends the road, id 23.
            Prototype<TransformOnlyRoadElement>(prototypes, 1);
            Prototype<TransformOnlyRoadElement>(prototypes, 23);

            GameObject spawnerObject = Inactive("Spawner");
            var spawner = spawnerObject.AddComponent<RoadSegmentHandlersSpawner>();
            Set(spawner, "playerTransform", player);
            Set(spawner, "roadLineController", line.GetComponent<RoadLineController>());
            var setter = spawnerObject.AddComponent<RoadSegmentDataRepositySetter>();
            ((List<RoadSegmentDataReposity>)Get(setter, "storyReposities")).AddRange(new[] {
                Repo<Story>(Segment(1, 1)), Repo<Story>(assets) });

            player.gameObject.SetActive(true);
            line.SetActive(true);
            areal.SetActive(true);
            // The pool is built and assigned after the player, line and areal objects are on, and
            // the spawner goes on last.
            Set(spawner, "roadElementsPool", Pool(prototypes));
            spawnerObject.SetActive(true);
            return spawner;
        }
    }
}
