/*
 * Plays the stone powerups, the summoned pet and the sound players in a built-up scene. BuildPlay
 * installs a GameSetting for a given player level, builds an inactive GamePlay root holding the
 * player, camera, skill counter, water bullet pool and four stone controllers, and returns their
 * handles in a Play. Each test adds items or buttons under the root, activates it and advances
 * time with EngineHost.Run or Frames. Fields are filled by name through Add, Set and Get, while
 * Child and Off build the hierarchy. The pet tests assemble a state machine from exit and bonus
 * states, and the sound test reads SoundManager's private effects object through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using GALDETRO.Animation;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Pet;
using GALDETRO.GamePlay.Pet.Dashing;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Powerup;
using GALDETRO.GamePlay.Powerup.Water;
using GALDETRO.GamePlay.Progress;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.SegmentsDataReposity;
using GALDETRO.Pooling;
using GALDETRO.Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace GALDETRO.Tests
{
    public class PowerupPetSoundTests : EngineTest
    {
        [Fact]
        public void ThunderStoneOnTheRoadShieldsThenBlastsAhead()
        {
            // Level 10 with a one-second thunder item time, so thunder lasts 1.5 s.
            var p = BuildPlay(10);
            var stone = Item("ThunderStone", p.Root, 3, 0);
            var activator = Add<PowerupActivator>(stone.gameObject, "powerupKind", PowerupKind.Thunder);
            ((UnityEvent)Get(stone, "CollideWithPlayerEvent")).AddListener(activator.Activate);
            var blasted = new List<InteractiveItem>();
            // Both rocks sit at y 3, above the player's path, so they are never touched. Thunder
            // ends around 2.3 s; at 8 units per second the player is past x 12 by then. Only the
            // rock ahead at 22 is expected to be blasted, with the Water kind.
            var ahead = Item("RockAhead", p.Root, 22, 3, PlayerCollisionEvent.HitDeadlyObstacle, blasted);
            Item("RockPassed", p.Root, 12, 3, PlayerCollisionEvent.HitDeadlyObstacle, blasted);
            p.Root.SetActive(true);

            EngineHost.Run(0.7f); // touched at 0.26 s, the stone comes 0.5 s later
            Assert.False(p.Thunder.Active);
            EngineHost.Run(0.1f);
            Assert.True(p.Thunder.Active);
            Assert.Equal(1.5f, p.Thunder.TimeCounter, 1); // item time 1 + 0.05 per level
            Assert.True(p.DefenseCircle.activeSelf && p.GreenPower.activeSelf && p.Info.Immortal);
            // The activation clip plays first. After its 0.2 s only the looping clip is left, and
            // once thunder ends no effect is playing.
            Assert.Equal(new[] { "thunder" }, PlayingEffects());
            EngineHost.Run(0.3f);
            Assert.Equal(new[] { "thunder-loop" }, PlayingEffects());

            EngineHost.Run(1.3f);
            Assert.False(p.Thunder.Active || p.DefenseCircle.activeSelf);
            Assert.Equal(new[] { ahead }, blasted);
            Assert.Equal(ExplosionKind.Water, ahead.ExplosionKind);
            Assert.Empty(PlayingEffects());
        }

        [Fact]
        public void AbilityStoneTimeOnlyGrowsRunsScaledAndEnds()
        {
            var p = BuildPlay(10);
            var button = Child("AbilityButton", p.Root);
            // The activator names Water, but the Sand controller is the one that comes on:
            // SetPlayerAbilityForActivator is expected to apply the prototype's ability, Sand, and
            // usePlayerAbilityTime takes the ability's time.
            var activator = Add<PowerupActivator>(button, "powerupKind", PowerupKind.Water, "usePlayerAbilityTime", true);
            Add<SetPlayerAbilityForActivator>(button);
            p.Root.SetActive(true);

            activator.Activate();
            // Sand starts between 0.48 and 0.52 s after Activate.
            EngineHost.Run(0.48f);
            Assert.False(p.Sand.Active);
            EngineHost.Run(0.04f);
            Assert.True(p.Sand.Active && p.Info.Immortal);
            Assert.Equal(6f, p.Sand.TimeCounter, 1); // ability time 5 + 0.1 per level
            Assert.Equal(1, p.Skill.PreventFilling);

            // Time only grows. Activate(2) leaves the remaining 6 s as they are, while Activate(9)
            // raises them to 9.
            p.Sand.Activate(2f);
            Assert.Equal(6f, p.Sand.TimeCounter, 1);
            p.Sand.Activate(9f);
            Assert.Equal(9f, p.Sand.TimeCounter);
            // At timeScale 0, fifty frames take no time off. At 1 the same fifty frames take 1 s,
            // one 0.02 s frame each, so 9 falls to 8.
            Time.timeScale = 0;
            Frames(50);
            Assert.Equal(9f, p.Sand.TimeCounter);
            Time.timeScale = 1;
            Frames(50);
            Assert.Equal(8f, p.Sand.TimeCounter, 1);

            // Deactivation also disables the controller, ends immortality and sets PreventFilling
            // back to 0.
            p.Manager.DeactiveAllPowerup();
            Frames(1);
            Assert.False(p.Sand.Active || p.Sand.enabled || p.Info.Immortal);
            Assert.Equal(0, p.Skill.PreventFilling);
            // Activate(0) does not start it. Activate(1) followed by 30 frames of 0.02 s leaves
            // 0.4.
            p.Sand.Activate(0f);
            Frames(1);
            Assert.False(p.Sand.Active);
            p.Sand.Activate(1f);
            Frames(30);
            Assert.Equal(0.4f, p.Sand.TimeCounter, 1);
        }

        [Fact]
        public void WindStoneBoostsZoomsEmpowersAndEndsWithABlast()
        {
            var p = BuildPlay(0);
            var blasted = new List<InteractiveItem>();
            var rock = Item("Rock", p.Root, 15, 3, PlayerCollisionEvent.HitDeadlyObstacle, blasted);
            p.Root.SetActive(true);
            Frames(1);

            p.Manager.ActivePowerup(PowerupKind.Wind, 3f);
            // Wind raises the player's speed to 28 units per second, so one 0.02 s frame moves it
            // 0.56.
            Assert.Equal(28f * 0.02f, Step(p.Player), 3);
            Assert.True(p.Info.Magnetic && p.Info.Immortal && p.GreenPower.activeSelf);
            EngineHost.Run(0.3f);
            // The camera zoom is -1 over 0.2 s from the default orthographic size of 5.
            Assert.InRange(p.Camera.orthographicSize, 3.85f, 4f); // zoomed in by 1

            p.Manager.DeactiveAllPowerup();
            Frames(1);
            Assert.False(p.Wind.Active);
            // Ending wind brings the step back to 8 × 0.02 = 0.16 and blasts the rock at x 15. The
            // camera is back at 5 within 0.3 s.
            Assert.Equal(8f * 0.02f, Step(p.Player), 3);
            Assert.Equal(new[] { rock }, blasted);
            EngineHost.Run(0.3f);
            Assert.Equal(5f, p.Camera.orthographicSize, 3);
        }

        [Fact]
        public void WaterBulletsReturnOnHarmfulHitOrOutOfRange()
        {
            var p = BuildPlay(0);
            Item("Coin", p.Root, 2.5f, 2, PlayerCollisionEvent.HitCoin);
            var rock = Item("Rock", p.Root, 4.5f, 2, PlayerCollisionEvent.HitDeadlyObstacle);
            p.Root.SetActive(true);

            // The pool was built with count 1, so this bullet is the only one; the pool is
            // unavailable while it flies.
            var bullet = (WaterBulletController)((List<RecyclableObject>)Get(p.Bullets, "recyclableObjects"))[0];
            p.Manager.ActivePowerup(PowerupKind.Water, 1.5f);
            Assert.True(p.MagicBow.activeSelf && p.Firing.activeSelf);
            Frames(1);
            Assert.False(p.Bullets.Available);
            Assert.Equal(18f, bullet.GetComponent<LinearMover>().Velocity.EffectiveVector.x); // player 8 + own 10
            Frames(8);
            // The coin at x 2.5 does not stop the bullet, while the harmful rock at 4.5 sends it
            // back to the pool.
            Assert.True(bullet.gameObject.activeSelf); // past the coin
            Frames(3);
            Assert.False(bullet.gameObject.activeSelf); // hit the rock
            Assert.True(p.Bullets.Available);

            rock.gameObject.SetActive(false);
            Frames(23); // shot again at frame 17; the pool was empty at frame 33
            Assert.True(bullet.gameObject.activeSelf);
            // The bullet ends 4 to 6 units ahead of the player, and it leaves once it passes
            // exitDistance 6.
            Assert.InRange(bullet.transform.position.x - p.Player.transform.position.x, 4f, 6f);
            Frames(8);
            Assert.False(bullet.gameObject.activeSelf); // 6 units ahead of the player

            // Water was given 1.5 s, so one more second ends it and switches off the bow and the
            // firing positions.
            EngineHost.Run(1f);
            Assert.False(p.Water.Active || p.MagicBow.activeSelf || p.Firing.activeSelf);
        }

        [Fact]
        public void EveryPowerupKindHasItsInformation()
        {
            // For every enum value, the information's name must begin with that value's name and
            // the description must not be empty.
            foreach (PowerupKind kind in Enum.GetValues(typeof(PowerupKind)))
            {
                var information = PowerUpInformation.GetPowerUpInformatinByKind(kind);
                Assert.StartsWith(kind.ToString(), information.PowerupName);
                Assert.False(string.IsNullOrEmpty(information.Description));
            }
        }

        [Fact]
        public void SummonedPetRunsBonusRoadThenExitsAndSleeps()
        {
            var root = Inactive("GamePlay");
            var player = Child("Player", root);
            // The road line sits 3 below the player and follows only the player's x.
            var roadLine = Child("RoadLine", root, 0, -3);
            Add<ObjectFollowerSimple>(roadLine, "targetTransform", player.transform, "followPositonY", false);
            var road = Add<RoadLineController>(roadLine);
            var cameraObject = Child("Camera", root);
            var camera = Add<Camera>(cameraObject);
            // The camera follower tracks both axes until the bonus state turns off FollowPositonY.
            var follower = Add<ObjectFollowerSimple>(cameraObject, "targetTransform", player.transform);
            var cameraController = Add<ActionCameraController>(cameraObject, "camera", camera, "roadLine", road);
            var spawner = Add<RoadSegmentHandlersSpawner>(Child("Spawner", root),
                "roadSegmentDataReposity", ScriptableObject.CreateInstance<StoryRoadSegmentDataReposity>(),
                "playerTransform", player.transform, "roadLineController", road);
            var segments = (List<RoadSegmentHandler>)Get(spawner, "spawnedSegments");
            var dash = Child("CoinsDash", root);
            var dashing = Add<VertialSplitDashing>(Child("Dashing", root), "referenceCamera", camera, "coinsDashTransform", dash.transform);
            var bonusData = ScriptableObject.CreateInstance<StoryRoadSegmentDataReposity>();
            ((List<TextAsset>)Get(bonusData, "roadSegmentsDataTextAsset")).AddRange(new[] { Segment(30), Segment(40) });

            var pet = Child("Pet", root, -5, 2);
            var bonus = Add<InBonusSceneStateController>(Child("InBonus", pet), "actionCameraController", cameraController,
                "coinsDashingController", dashing, "roadSegmentsDataReposity", bonusData, "coinsDashTransform", dash.transform,
                "roadSegmentsSpawner", spawner);
            // The same exit state serves as the state taken on player death and as the last state
            // in the list. The list is therefore bonus, then exit.
            var exit = ExitState(pet, root, 1);
            var machine = Machine(pet, out GameObject body, exit, bonus, exit);
            Add<InteractiveItemGlobalInitializer>(Child("Initializer", root), "playerTransform", player.transform, "petStateMachine", machine);
            var summoner = Add<PetSummoner>(Child("PetSummoner", root));
            root.SetActive(true);
            // Each frame the mouse is pressed at screen y 1000, with a touch at y 100 added when
            // touchBelow is set. The dash's height is returned after the last frame.
            Func<int, bool, float> hold = (frames, touchBelow) =>
            {
                for (int i = 0; i < frames; i++, Frames(1))
                {
                    Input.SetMouse(true, new Vector3(960, 1000, 0)); // above the camera, as a touch at y 100 is below
                    Input.SetTouches(touchBelow ? new[] { new Vector2(960, 100) } : new Vector2[0]);
                }
                return dash.transform.position.y;
            };
            Assert.Equal(0f, hold(1, false)); // no dashing yet
            Assert.False(body.activeSelf || bonus.gameObject.activeSelf || exit.gameObject.activeSelf);
            Assert.NotEmpty(segments);

            summoner.SummonPet();
            // Both colliders start off and are expected to come on with the summoned pet.
            Collider2D[] colliders = { (Collider2D)Get(machine, "playerCollider"), (Collider2D)Get(machine, "greenPowerCollider") };
            Assert.True(body.activeSelf && bonus.gameObject.activeSelf);
            Assert.All(colliders, c => Assert.True(c.gameObject.activeSelf));
            var bonusSegment = (RoadSegmentHandler)Get(bonus, "roadSegmentHandler");
            Assert.Equal(30f, bonusSegment.Length); // the first segment drawn
            Assert.Equal(new Vector2(12, 0), bonusSegment.RoadSegmentPosition);
            Assert.False(follower.FollowPositonY);
            // Holding the mouse above lifts the dash in steps to its limit of 3. One frame with a
            // touch below then brings it down 0.1 to 2.9.
            Assert.Equal(3f, hold(40, false)); // mouse above: up to maxOffsetY 3
            Assert.Equal(2.9f, hold(1, true), 3); // a touch below goes before the mouse
            // During the bonus road the main spawner's segments are cleared.
            Assert.Empty(segments);

            // Returning resets the dash to 0, turns the colliders off and switches to the exit
            // state. The bonus segment is destroyed by the next frame, and the main segments come
            // back.
            summoner.MoveBackToGame();
            Assert.Equal(0f, dash.transform.position.y);
            Assert.All(colliders, c => Assert.False(c.gameObject.activeSelf));
            Assert.True(exit.gameObject.activeSelf && !bonus.gameObject.activeSelf);
            Frames(1);
            Assert.True(bonusSegment == null);
            Assert.NotEmpty(segments);
            // exitTime 1: the body is still shown at 0.9 s and gone by 1.1 s, leaving the pet at
            // the ExitTo point (-15, 6) with x scale 0.3.
            EngineHost.Run(0.9f);
            Assert.True(body.activeSelf);
            EngineHost.Run(0.2f);
            Assert.False(body.activeSelf || exit.gameObject.activeSelf);
            Assert.Equal(new Vector3(-15, 6, 0), pet.transform.position);
            Assert.Equal(0.3f, pet.transform.localScale.x, 3);
        }

        [Fact]
        public void PlayerDeathSendsAwakePetToItsDeadStateOnce()
        {
            var root = Inactive("GamePlay");
            var pet = Child("Pet", root);
            // fly has a 10 s exit time and flee a 1 s one, so flee finishing within one second
            // tells the two apart.
            var fly = ExitState(pet, root, 10);
            var flee = ExitState(pet, root, 1);
            var machine = Machine(pet, out GameObject body, flee, fly, flee);
            root.SetActive(true);
            Frames(1);

            // A sleeping pet ignores the player's death. After StartSummoning, the death switches
            // it to flee.
            machine.OnPlayerDead(); // asleep
            Assert.False(flee.gameObject.activeSelf || body.activeSelf);
            machine.StartSummoning();
            machine.OnPlayerDead();
            Assert.True(flee.gameObject.activeSelf && !fly.gameObject.activeSelf);
            Frames(5);
            machine.OnPlayerDead(); // already there: not restarted
            // Five 0.02 s frames give 0.1, so the second death call did not restart flee's timer.
            Assert.Equal(0.1f, (float)Get(flee.GetComponent<MoveBetween>(), "timeCounter"), 3);
            EngineHost.Run(1f);
            Assert.False(body.activeSelf || fly.gameObject.activeSelf || flee.gameObject.activeSelf);
        }

        [Fact]
        public void MusicPlaysInTurnAndEffectsOnFreeSourcesAcrossScenes()
        {
            var music = Inactive("Music");
            var player = Add<SoundPlayer>(music);
            music.SetActive(true);
            var second = Inactive("Music");
            Add<SoundPlayer>(second);
            second.SetActive(true);
            Frames(1);
            // The second SoundPlayer is destroyed, and Instance stays the first one.
            Assert.Same(player, SoundPlayer.Instance);
            Assert.True(second == null);

            var source = music.GetComponent<AudioSource>();
            AudioClip first = Clip("first", 0.2f), next = Clip("next", 0.4f);
            // first lasts 0.2 s and next 0.4 s, and true makes the list repeat. At 0.3 s next is
            // playing, and by 0.7 s the list is back on first.
            SoundPlayer.Instance.PlayBackground(new[] { first, next }, true);
            // long and short each take an effect source.
            var longEffect = SoundManager.PlayEffect(Clip("long", 1f));
            SoundManager.PlayEffect(Clip("short", 0.2f));
            Assert.True(source.isPlaying && source.clip == first);
            EngineHost.Run(0.3f);
            Assert.True(source.isPlaying && source.clip == next);
            SceneManager.LoadScene("Scenes/GamePlay");
            // Effects continue across the scene load. short has ended by now, so again reuses its
            // source and there are still 2.
            SoundManager.PlayEffect(Clip("again", 1f));
            Assert.Equal(2, EffectSources().Length); // the short one's source again
            EngineHost.Run(0.4f);
            Assert.True(source.isPlaying && source.clip == first);
            // Stopping long leaves only again playing.
            longEffect.StopSoundEffect();
            Assert.Equal(new[] { "again" }, PlayingEffects());
        }

        // The powerups' part of the GamePlay scene, inactive until the test has added to it.
        private sealed class Play
        {
            public GameObject Root, Player, GreenPower, DefenseCircle, MagicBow, Firing;
            public PlayerInformation Info; public SkillFillingProgress Skill; public PowerupControllersManager Manager;
            public Camera Camera; public SimplePool Bullets;
            public PowerupController Sand, Thunder, Wind, Water;
        }

        /// <summary>
        /// The level feeds the level-scaled times. The prototype's ability is Sand, and its thunder
        /// item time is 1 s.
        /// </summary>
        private static Play BuildPlay(int level)
        {
            var prototype = ScriptableObject.CreateInstance<PlayerPrototype>();
            Set(prototype, "ability", PowerupKind.Sand);
            Set(prototype, "thunderItemTime", 1f);
            var setting = ScriptableObject.CreateInstance<GameSetting>();
            setting.PlayerPrototype = prototype;
            setting.PlayerLevel = level;
            GameSetting.CurrentSetting = setting;

            var p = new Play { Root = Inactive("GamePlay") };
            var initializer = Child("Initializer", p.Root);
            p.Player = Child("Player", p.Root);
            p.Player.tag = "Player";
            Add<BoxCollider2D>(p.Player);
            // The player moves at 8 units per second along x, the base speed used by the wind and
            // bullet checks.
            var mover = Add<LinearMover>(p.Player, "velocity", (FlexibleVector3)new Vector3(8, 0, 0));
            p.GreenPower = Off("GreenPower", p.Player);
            p.Info = Add<PlayerInformation>(p.Player, "greenPowerObject", p.GreenPower);
            p.Skill = Add<SkillFillingProgress>(Child("SkillFilling", p.Root));
            p.Camera = Add<Camera>(Child("Camera", p.Root));
            // Zooms in by 1 over 0.2 s.
            var zoom = Add<CameraZoom>(p.Camera.gameObject, "targetCamera", p.Camera, "deltaZoomInOrthographicSize", -1f, "duration", 0.2f);

            var bulletPrototype = Inactive("WaterBullet");
            // m_Size is the serialized name of BoxCollider2D's size.
            Add<BoxCollider2D>(bulletPrototype, "m_Size", new Vector2(0.5f, 0.5f));
            var bullet = Add<WaterBulletController>(bulletPrototype, "exitDistance", 6f);
            // One bullet only, so the pool is empty while it flies.
            p.Bullets = Add<SimplePool>(Child("WaterBullets", p.Root), "prototype", bullet, "count", 1);
            p.MagicBow = Off("MagicBow", p.Player);
            p.Firing = Off("FiringPositions", p.Player);
            var provider = Add<FiringPositionProvider>(p.Firing);
            ((List<Transform>)Get(provider, "firingPositions")).Add(Child("Point", p.Firing, 1, 2).transform);

            var powerups = Child("Powerups", p.Root);
            p.Manager = Add<PowerupControllersManager>(powerups);
            // Sand is set to prevent skill filling, which shows as PreventFilling 1 while it runs.
            p.Sand = Stone<SandStoneController>(powerups, PowerupKind.Sand, p.Skill, "preventSkillFilling", true);
            p.Thunder = Stone<ThunderStoneController>(powerups, PowerupKind.Thunder, p.Skill,
                "activeEffectSound", Clip("thunder", 0.2f), "loopingEffectSound", Clip("thunder-loop", 0.3f));
            // The defense circle is an inactive child of the thunder controller, and the thunder
            // test expects it on only while thunder runs.
            Set(p.Thunder, "defenseCircle", p.DefenseCircle = Off("DefenseCircle", p.Thunder.gameObject));
            p.Wind = Stone<WindStoneController>(powerups, PowerupKind.Wind, p.Skill, "cameraZoom", zoom);
            p.Water = Stone<WaterStoneController>(powerups, PowerupKind.Water, p.Skill, "firingTimeInterval", 0.3f,
                "bulletPool", p.Bullets, "magicBow", p.MagicBow, "firingPositionProvider", provider);
            // The initializer hands these player and powerup references to the components that
            // need them.
            Add<InteractiveItemGlobalInitializer>(initializer, "playerTransform", p.Player.transform, "playerInformation", p.Info,
                "playerLinearMover", mover, "powerupControllersManager", p.Manager, "skillFillingProgress", p.Skill);
            return p;
        }

        private static T Stone<T>(GameObject parent, PowerupKind kind, SkillFillingProgress skill, params object[] fields) where T : PowerupController
        {
            // The stone sits on a child named after its kind; the extra field pairs, the kind and
            // the shared skill counter are filled in.
            return Add<T>(Add<T>(Child(kind.ToString(), parent), fields).gameObject, "powerupKind", kind, "skillFillingProgress", skill);
        }

        private static InteractiveItem Item(string name, GameObject parent, float x, float y,
            PlayerCollisionEvent kind = PlayerCollisionEvent.None, List<InteractiveItem> blasted = null)
        {
            var item = Add<InteractiveItem>(Child(name, parent, x, y), "playerCollisionEvent", kind);
            // blasted may be null, in which case nothing is recorded.
            item.CollideWithGreenPowerEvent1.AddListener(() => blasted?.Add(item));
            return item;
        }

        private static ExitStateController ExitState(GameObject pet, GameObject root, float exitTime)
        {
            var state = Child("Exit", pet);
            // The exit state moves the pet from (-5, 2) to (-15, 6) relative to the root over
            // exitTime.
            Add<MoveBetween>(state, "startTransform", Child("ExitFrom", root, -5, 2).transform,
                "endTransform", Child("ExitTo", root, -15, 6).transform);
            Add<Scaler>(state);
            return Add<ExitStateController>(state, "exitTime", exitTime);
        }

        // The pet's state machine, its animated body and its two colliders (switched off).
        private static PetStateMachine Machine(GameObject pet, out GameObject body, PetStateController dead, params PetStateController[] states)
        {
            // The body carries a SkeletonAnimation for the pet's SpineAnimationController.
            body = Child("Body", pet);
            Add<SkeletonAnimation>(body);
            // Both colliders are built inactive under the pet.
            var machine = Add<PetStateMachine>(pet, "stateHandlingPlayerDead", dead,
                "petAnimationController", Add<SpineAnimationController>(body),
                "playerCollider", Add<BoxCollider2D>(Off("PetCollider", pet)), "greenPowerCollider", Add<BoxCollider2D>(Off("PetGreenPower", pet)));
            ((List<PetStateController>)Get(machine, "stateControllers")).AddRange(states);
            return machine;
        }

        private static GameObject Child(string name, GameObject parent, float x = 0, float y = 0)
        {
            var child = new GameObject(name);
            // With worldPositionStays false, x and y end up as a local position under the parent.
            child.transform.SetParent(parent.transform, false);
            child.transform.localPosition = new Vector3(x, y, 0);
            return child;
        }

        private static GameObject Off(string name, GameObject parent)
        {
            var child = Child(name, parent);
            child.SetActive(false);
            return child;
        }

        private static float Step(GameObject moving)
        {
            // The distance moved in one frame; at the player's base 8 units per second and 0.02 s
            // frames this is 0.16.
            float x = moving.transform.position.x;
            Frames(1);
            return moving.transform.position.x - x;
        }

        private static AudioClip Clip(string name, float seconds)
        {
            // The sample count is seconds × 1000 at 1000 Hz on one channel, so Clip("short", 0.2f)
            // is 200 samples, 0.2 s long.
            return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
        }

        private static TextAsset Segment(float length)
        {
            // Serializes an empty RoadSegmentData of the given length into the bytes of a
            // TextAsset.
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, RoadSegmentData.GetEmpty(length));
            return new TextAsset(stream.ToArray());
        }

        private static AudioSource[] EffectSources()
        {
            // effectsObject is a private static field. While it is null, no effect source exists
            // and an empty array is returned.
            var effects = (GameObject)typeof(SoundManager).GetField("effectsObject", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return effects == null ? new AudioSource[0] : effects.GetComponents<AudioSource>();
        }

        private static string[] PlayingEffects()
        {
            // The clip names of the effect sources that are playing, compared against expected
            // clip names in the tests.
            return EffectSources().Where(source => source.isPlaying).Select(source => source.clip.name).ToArray();
        }
    }
}
