/*
 * Drives the game play components through a simulated engine. Each test builds a player, progress
 * counters and items as inactive objects, fills their private fields by name with Set, reads their
 * private events with Get, then activates them and steps frames to count what fires. BuildPlayer
 * fills the shared fields that the collision tests read, so those tests call it first. Items come
 * from Item and meet the player through Touch. Other tests cover keyed buttons feeding GameInput,
 * pooled explosion effects, the destroyers, and the coin, score, distance and skill counters.
 */
using GALDETRO.DevTool;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Progress;
using GALDETRO.Pooling;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace GALDETRO.Tests
{
    public class PlayTests : EngineTest
    {
        // The player as the game play scene holds it: its collider, its green-power child (off until
        // green-power time), the collision handler wired to the progress counters, and the
        // initializer that hands them to the items.
        private PlayerInformation information;
        private PlayerCollisionHandler handler;
        private GameObject greenPower;
        private CoinProgress coins;
        private ScoreProgress score;
        private SkillFillingProgress skill;

        public override void Dispose()
        {
            // CurrentSetting is static, so a setting installed by the coin and distance test would
            // otherwise stay in place for every later test.
            GameSetting.CurrentSetting = null;
            base.Dispose();
        }

        private void BuildPlayer()
        {
            // Each object starts inactive so that all its fields are set before its components
            // wake. The three roots are switched on together at the end.
            GameObject player = Inactive("Player");
            player.tag = "Player";
            player.AddComponent<BoxCollider2D>();
            greenPower = Inactive("GreenPower", player.transform);
            greenPower.tag = "GreenPower";
            // The green-power collider is 6 wide. With the player at x 0 it spans about -3 to 3,
            // while the player's own default 1 by 1 box spans only -0.5 to 0.5. A touch at x 2.5
            // therefore meets green power without reaching the player.
            greenPower.AddComponent<BoxCollider2D>().size = new Vector2(6, 1);
            // Set writes the named private field and hands the component back, so it can be
            // assigned in the same statement.
            information = Set(player.AddComponent<PlayerInformation>(), "greenPowerObject", greenPower);
            handler = Set(player.AddComponent<PlayerCollisionHandler>(), "playerInformation", information);

            GameObject progress = Inactive("Progress");
            coins = progress.AddComponent<CoinProgress>();
            score = Set(progress.AddComponent<ScoreProgress>(), "scorePerDistance", 0.5f);
            skill = progress.AddComponent<SkillFillingProgress>();
            // hitCoinEvent is private. All three progress counters listen to it, so one coin touch
            // updates coins, score and skill together.
            var hitCoin = (PlayerCollisionHandler.ParameterEvent)Get(handler, "hitCoinEvent");
            hitCoin.AddListener(coins.OnHitCoin);
            hitCoin.AddListener(score.OnHitCoin);
            hitCoin.AddListener(skill.OnHitCoin);

            // The initializer gets references to the player, its collision handler and the
            // progress components, and it is switched on after both of them.
            GameObject initializerObject = Inactive("InteractiveItemGlobalInitializer");
            var initializer = initializerObject.AddComponent<InteractiveItemGlobalInitializer>();
            Set(initializer, "playerTransform", player.transform);
            Set(initializer, "playerInformation", information);
            Set(initializer, "playerCollisionHandler", handler);
            Set(initializer, "skillFillingProgress", skill);
            Set(initializer, "scoreProgress", score);

            // Progress comes on first, then the player, and the initializer last.
            progress.SetActive(true);
            player.SetActive(true);
            initializerObject.SetActive(true);
        }

        /// <summary>
        /// x places the item on the road, and value becomes the event parameter's Float, which is
        /// the coin value in the coin test. fill sets both fillSkill and fillScore. active false
        /// leaves the object off so that a test can add components before it wakes.
        /// </summary>
        private static InteractiveItem Item(PlayerCollisionEvent kind, float x, float value = 0, bool fill = false, bool active = true)
        {
            GameObject itemObject = Inactive("Item");
            itemObject.transform.position = new Vector3(x, 0, 0);
            InteractiveItem item = itemObject.AddComponent<InteractiveItem>();
            item.PlayerCollisionEvent = kind;
            Set(item, "eventParameter", new GaldetroEventParameter { Float = value });
            Set(item, "fillSkill", fill);
            Set(item, "fillScore", fill);
            itemObject.SetActive(active);
            return item;
        }

        /// <summary>
        /// The count lives in a one-element array that both the listener and the caller hold.
        /// Returning a plain int would hand back a copy frozen at zero.
        /// </summary>
        private static int[] Counter(object target, string field)
        {
            int[] count = { 0 };
            ((UnityEvent)Get(target, field)).AddListener(() => count[0]++);
            return count;
        }

        // The item comes in from afar and meets the collider at x, as the road carries it to the player.
        private static void Touch(InteractiveItem item, float x = 0)
        {
            // Parking the item at x 100 for a frame ends any overlap left from an earlier touch.
            // Touching the same item twice therefore makes two separate contacts, which the
            // one-time immortality check relies on.
            item.transform.position = new Vector3(100, 0, 0);
            Frames(1);
            item.transform.position = new Vector3(x, 0, 0);
            Frames(1);
        }

        /// <summary>
        /// onKeyUp true fires the click on release, false on press. The Button is looked up on the
        /// object after ButtonKey is added, and the click is wired to it.
        /// </summary>
        private static ButtonKey KeyButton(KeyCode key, bool onKeyUp, UnityAction click)
        {
            GameObject buttonObject = Inactive("Button " + key);
            ButtonKey buttonKey = buttonObject.AddComponent<ButtonKey>();
            Set(buttonKey, "mappedKey", key);
            Set(buttonKey, "triggerOnKeyUp", onKeyUp);
            buttonObject.GetComponent<Button>().onClick.AddListener(click);
            buttonObject.SetActive(true);
            return buttonKey;
        }

        private static GameInput BuildInput()
        {
            GameObject inputObject = Inactive("GameInput");
            GameInput input = inputObject.AddComponent<GameInput>();
            inputObject.SetActive(true);
            return input;
        }

        [Fact]
        public void KeyedButtonTapsDownThroughGameInput()
        {
            // TriggerTapDownEvent is taken from GameInput.Current, which the test expects to be
            // the instance that BuildInput just made.
            GameInput input = BuildInput();
            int[] down = Counter(input, "tapDownEvent");
            KeyButton(KeyCode.DownArrow, true, GameInput.Current.TriggerTapDownEvent);

            // With triggerOnKeyUp the press alone counts nothing, and only the release brings the
            // count to one.
            Input.PressKey(KeyCode.DownArrow);
            Frames(1);
            Assert.Equal(0, down[0]);
            Input.ReleaseKey(KeyCode.DownArrow);
            Frames(1);
            Assert.Equal(1, down[0]);
        }

        [Fact]
        public void OneTapAFrameAndSwitchedOffInputsBlockNothing()
        {
            GameInput input = BuildInput();
            int[] up = Counter(input, "tapUpEvent");
            int[] powerup = Counter(input, "tapPowerUp");
            KeyButton(KeyCode.Space, false, input.TriggerTapPowerupEvent);
            KeyButton(KeyCode.UpArrow, false, input.TriggerTapUpEvent);

            // Both keys go down in the same frame, but only the first tap, powerup, counts: (1,
            // 0). Pressed alone in the next frame, up counts 1.
            Input.PressKey(KeyCode.Space);
            Input.PressKey(KeyCode.UpArrow);
            Frames(1);
            Assert.Equal((1, 0), (powerup[0], up[0]));
            Input.PressKey(KeyCode.UpArrow);
            Frames(1);
            Assert.Equal(1, up[0]);

            // The activation turns off down and powerup and leaves up on, and Apply passes this to
            // GameInput's three flags.
            GameObject activationObject = Inactive("Controls");
            ControlActivation activation = activationObject.AddComponent<ControlActivation>();
            Set(activation, "downButtonActive", false);
            Set(activation, "powerupButtonActive", false);
            activationObject.SetActive(true);
            activation.Apply();
            Assert.Equal((false, true, false), (input.ActiveTapDown, input.ActiveTapUp, input.ActiveTapPowerup));

            // With powerup switched off, the Space press no longer takes the frame's one tap, so
            // up reaches 2 while powerup stays at 1.
            Input.PressKey(KeyCode.Space);
            Input.PressKey(KeyCode.UpArrow);
            Frames(1);
            Assert.Equal((1, 2), (powerup[0], up[0]));
        }

        [Fact]
        public void ObstacleTouchingThePlayerReportsItsHit()
        {
            BuildPlayer();
            // A single touch is expected to raise the handler's deadly event and the item's own
            // collide event once each.
            int[] deadly = Counter(handler, "hitDeadlyObstacleEvent");
            InteractiveItem obstacle = Item(PlayerCollisionEvent.HitDeadlyObstacle, 5);
            int[] collided = Counter(obstacle, "CollideWithPlayerEvent");

            Touch(obstacle);

            Assert.Equal(1, deadly[0]);
            Assert.Equal(1, collided[0]);
        }

        [Fact]
        public void ImmortalityHoldsBackHarmfulHitsAndNoneReportsNothing()
        {
            BuildPlayer();
            int[] deadly = Counter(handler, "hitDeadlyObstacleEvent");
            int[] semi = Counter(handler, "hitSemiDeadlyObstacleEvent");
            InteractiveItem obstacle = Item(PlayerCollisionEvent.HitDeadlyObstacle, 5);
            InteractiveItem rock = Item(PlayerCollisionEvent.HitSemiDeadlyObstacle, 5);
            InteractiveItem decoration = Item(PlayerCollisionEvent.None, 5);
            int[] decorationCollided = Counter(decoration, "CollideWithPlayerEvent");

            // Half a second of immortality: both touches inside it report neither a deadly nor a
            // semi-deadly hit.
            information.AddImmortalTime(0.5f);
            Touch(obstacle);
            Touch(rock);
            Assert.Equal((0, 0), (deadly[0], semi[0]));
            // After 30 more frames the test expects the timed immortality to be over, so the next
            // touch reports a deadly hit.
            Frames(30);
            Touch(obstacle);
            Assert.Equal(1, deadly[0]);

            // One-time immortality holds back only the next harmful hit. The first rock touch
            // reports nothing and the second reports one.
            information.AddOneTimeImmortality();
            Touch(rock);
            Assert.Equal(0, semi[0]);
            Touch(rock);
            Assert.Equal(1, semi[0]);

            // A None item still raises its own collide event but adds nothing to the handler's
            // counts, which stay at (1, 1, 1).
            Touch(decoration);
            Assert.Equal((1, 1, 1), (decorationCollided[0], deadly[0], semi[0]));
        }

        [Fact]
        public void GreenPowerTakesTheToucherKindAndFillsAsFlagged()
        {
            BuildPlayer();
            InteractiveItem filling = Item(PlayerCollisionEvent.HitDeadlyObstacle, 50, 0, true);
            InteractiveItem plain = Item(PlayerCollisionEvent.HitDeadlyObstacle, 50);
            int[] fillingBlown = Counter(filling, "CollideWithGreenPowerEvent");
            int[] plainBlown = Counter(plain, "CollideWithGreenPowerEvent");
            int[] deadly = Counter(handler, "hitDeadlyObstacleEvent");

            // With green-power time the test expects the touch at x 2.5 to reach the green-power
            // collider but not the player's box.
            information.AddGreenPowerTime(1);
            // The Water kind set beforehand is replaced by the toucher's kind. Green power with no
            // ExplosionKindTag gives Common.
            filling.SetExplosionKind(ExplosionKind.Water);
            Touch(filling, 2.5f);
            Assert.Equal(ExplosionKind.Common, filling.ExplosionKind);
            // fill true: one blown item adds 1 to the score and 0.01 to the skill filling.
            Assert.Equal((1, 1, 0.01f), (fillingBlown[0], score.Score, skill.Filling));

            // A Fire tag on the green power gives the next blown item Fire. The plain item has
            // fill false, so score and skill stay at (1, 0.01), and the deadly count stays 0
            // because x 2.5 lies outside the player's box.
            Set(greenPower.AddComponent<ExplosionKindTag>(), "explosionKind", ExplosionKind.Fire);
            Touch(plain, 2.5f);
            Assert.Equal(ExplosionKind.Fire, plain.ExplosionKind);
            Assert.Equal((1, 1, 0.01f, 0), (plainBlown[0], score.Score, skill.Filling, deadly[0]));
        }

        [Fact]
        public void RangeCallsReachEnabledItemsBetweenTwoX()
        {
            BuildPlayer();
            // With the player at x 50, the default range is expected to reach the items at 48 and
            // 60 but not those at 47 or 61. The disabled item at 55 is never reached.
            information.transform.position = new Vector3(50, 0, 0);
            InteractiveItem[] items = { Item(0, 47), Item(0, 48), Item(0, 60), Item(0, 61), Item(0, 55) };
            items[4].enabled = false;
            int[][] blown = System.Array.ConvertAll(items, item => Counter(item, "CollideWithGreenPowerEvent"));

            // The kind passed in is recorded on each item it reaches, here Water on the item at
            // 48.
            InteractiveItem.TriggerCollidingWithGreenPowerDefault(ExplosionKind.Water);
            Assert.Equal(new[] { 0, 1, 1, 0, 0 }, System.Array.ConvertAll(blown, b => b[0]));
            Assert.Equal(ExplosionKind.Water, items[1].ExplosionKind);

            // Offsets -3 to -3 from the player give exactly x 47, and the absolute range 61 to 70
            // takes in 61, so both bounds include their ends. The items at 48 and 60 lie outside
            // both ranges and are not blown again.
            InteractiveItem.TriggerCollidingWithGreenPowerRelativeToPlayer(-3, -3, ExplosionKind.Fire);
            InteractiveItem.TriggerCollidingWithGreenPower(61, 70, ExplosionKind.Fire);
            Assert.Equal(new[] { 1, 1, 1, 1, 0 }, System.Array.ConvertAll(blown, b => b[0]));

            // After ResetStatic, even the range 0 to 100 reaches none of the existing items, so
            // every count stays as it was.
            InteractiveItem.ResetStatic();
            InteractiveItem.TriggerCollidingWithGreenPower(0, 100, ExplosionKind.Fire);
            Assert.Equal(new[] { 1, 1, 1, 1, 0 }, System.Array.ConvertAll(blown, b => b[0]));
        }

        // ExplosiveDestroyerGlobal with a SimplePool of count particle systems per kind.
        private static Pool[] BuildExplosions(int count)
        {
            GameObject globalObject = Inactive("ExplosiveDestroyerGlobal");
            var pools = new Pool[3];
            string[] kinds = { "Common", "Fire", "Water" };
            // The pools come back in Common, Fire, Water order, matching the three
            // ExplosiveDestroyerGlobal fields set below.
            for (int i = 0; i < 3; i++)
            {
                GameObject prototypeObject = Inactive(kinds[i] + "Explosion");
                RecyclableParticlesSystem prototype = prototypeObject.AddComponent<RecyclableParticlesSystem>();
                ParticleSystem particles = prototypeObject.GetComponent<ParticleSystem>();
                // A non-looping 0.5 s system, so the 0.6 s run in the green-power explosion test
                // outlasts it and the effect goes back to its pool.
                particles.loop = false;
                particles.duration = 0.5f;
                GameObject poolObject = Inactive(kinds[i] + "Pool", globalObject.transform);
                pools[i] = poolObject.AddComponent<SimplePool>();
                Set(pools[i], "prototype", prototype);
                Set(pools[i], "count", count);
                poolObject.SetActive(true);
            }
            ExplosiveDestroyerGlobal global = globalObject.AddComponent<ExplosiveDestroyerGlobal>();
            Set(global, "CommonExplosionPool", pools[0]);
            Set(global, "FireExplosionPool", pools[1]);
            Set(global, "WaterExplosionPool", pools[2]);
            globalObject.SetActive(true);
            return pools;
        }

        private static ExplosiveDestroyerInvoker Invoker(GameObject target, ExplosionKind kind, bool sleepOnly)
        {
            // The invoker acts on its own object and puts the explosion at that object's position.
            // sleepOnly chooses between deactivating the object and destroying it, as the next
            // test checks.
            ExplosiveDestroyerInvoker invoker = target.AddComponent<ExplosiveDestroyerInvoker>();
            Set(invoker, "objectToDestroy", target);
            Set(invoker, "explosionPosition", target.transform);
            Set(invoker, "explosionKind", kind);
            Set(invoker, "sleepOnly", sleepOnly);
            return invoker;
        }

        [Fact]
        public void GreenPoweredObstacleExplodesWithAPooledEffect()
        {
            Pool[] pools = BuildExplosions(1);
            BuildPlayer();
            // Created inactive so that the invoker can be added and wired before the item wakes.
            InteractiveItem obstacle = Item(PlayerCollisionEvent.HitDeadlyObstacle, 3, active: false);
            // Moved to y 2 after creation, to check that the effect takes the item's full position
            // (3, 2).
            obstacle.transform.position = new Vector3(3, 2, 0);
            ExplosiveDestroyerInvoker invoker = Invoker(obstacle.gameObject, ExplosionKind.Common, false);
            ((UnityEvent)Get(obstacle, "CollideWithGreenPowerEvent")).AddListener(invoker.ExplodeUsingInteractiveItem);
            obstacle.gameObject.SetActive(true);

            // Each pool was built with count 1, so its private list holds exactly one effect.
            var fireEffects = (System.Collections.Generic.List<RecyclableObject>)Get(pools[1], "recyclableObjects");
            RecyclableObject effect = fireEffects[0];

            // The default range around the player at x 0 reaches x 3. Fire replaces the invoker's
            // own Common kind, so only the Fire pool gives up its effect.
            InteractiveItem.TriggerCollidingWithGreenPowerDefault(ExplosionKind.Fire);
            Frames(1);

            // The invoker was set to destroy, and the destroyed object compares equal to null by
            // the next frame.
            Assert.True(obstacle == null);
            Assert.Equal((true, false, true), (pools[0].Available, pools[1].Available, pools[2].Available));
            Assert.True(effect.gameObject.activeSelf);
            Assert.Equal(new Vector3(3, 2, 0), effect.transform.position);
            Assert.Same(pools[1], effect.Pool);
            // After 0.6 s the 0.5 s effect is expected to be deactivated and its pool available
            // again.
            EngineHost.Run(0.6f);
            Assert.False(effect.gameObject.activeSelf);
            Assert.True(pools[1].Available);
        }

        [Fact]
        public void InvokerOwnKindSleepsOrDestroysAndAnEmptyPoolPlaysNothing()
        {
            Pool[] pools = BuildExplosions(1);
            GameObject sleeper = Inactive("Sleeper");
            ExplosiveDestroyerInvoker sleeping = Invoker(sleeper, ExplosionKind.Water, true);
            sleeper.SetActive(true);
            GameObject wreck = Inactive("Wreck");
            ExplosiveDestroyerInvoker destroying = Invoker(wreck, ExplosionKind.Water, false);
            wreck.SetActive(true);

            // Both invokers use their own Water kind. The single Water effect goes to the first
            // call, so the second finds the pool empty and plays nothing, yet its object is still
            // destroyed.
            sleeping.Explode();
            destroying.Explode();
            Frames(1);
            Assert.True(sleeper != null);
            Assert.False(sleeper.activeSelf);
            Assert.True(wreck == null);
            Assert.Equal((true, true, false), (pools[0].Available, pools[1].Available, pools[2].Available));

            // Subject is created active. A DestroyerSimple with a subject deactivates that subject
            // and stays on itself, while one without a subject deactivates its own object. Both
            // results show right after StartDestroying, with no frame in between.
            GameObject subject = new GameObject("Subject");
            GameObject destroyerObject = Inactive("Destroyer");
            Set(destroyerObject.AddComponent<DestroyerSimple>(), "subjectGameObject", subject);
            GameObject selfDestroyerObject = Inactive("SelfDestroyer");
            selfDestroyerObject.AddComponent<DestroyerSimple>();
            destroyerObject.SetActive(true);
            selfDestroyerObject.SetActive(true);
            destroyerObject.GetComponent<DestroyerSimple>().StartDestroying();
            selfDestroyerObject.GetComponent<DestroyerSimple>().StartDestroying();
            Assert.Equal((false, true, false), (subject.activeSelf, destroyerObject.activeSelf, selfDestroyerObject.activeSelf));
        }

        [Fact]
        public void CoinsAndDistanceAddUpToFinalTotalsWithTheLevelBonus()
        {
            // The level bonus comes from the static current setting, which Dispose clears
            // afterwards.
            GameSetting setting = ScriptableObject.CreateInstance<GameSetting>();
            setting.PlayerPrototype = ScriptableObject.CreateInstance<PlayerPrototype>();
            setting.PlayerLevel = 50;
            GameSetting.CurrentSetting = setting;
            BuildPlayer();
            GameObject distanceObject = Inactive("Distance");
            DistanceProgress distance = distanceObject.AddComponent<DistanceProgress>();
            distanceObject.SetActive(true);

            // Coin values 0.6 and 0.7 sum to 1.3 and count as 1 whole coin. Adding 0.9 makes 2.2,
            // which counts as 2.
            Touch(Item(PlayerCollisionEvent.HitCoin, 5, 0.6f));
            Touch(Item(PlayerCollisionEvent.HitCoin, 5, 0.7f));
            Assert.Equal(1, coins.Coins);
            Touch(Item(PlayerCollisionEvent.HitCoin, 5, 0.9f));
            var step = new GaldetroEventParameter { Float = 10.7f };
            distance.OnUpdateDistance(step);
            score.OnUpdateDistance(step);

            // Distance 10.7 counts as 10. The score of 8 comes from the three coin hits plus the
            // distance step at 0.5 per unit. Level 50 then raises the finals to 3 coins and a
            // score of 12.
            Assert.Equal((2, 3, 10, 8), (coins.Coins, coins.FinalCoins, distance.Distance, score.Score));
            // Three coin hits at 0.01 each give a skill filling of 0.03.
            Assert.Equal(0.03f, skill.Filling, 5);
            Assert.Equal(12, score.FinalScore);
        }

        [Fact]
        public void SkillFillsUpToOneUnlessPrevented()
        {
            GameObject skillObject = Inactive("Skill");
            SkillFillingProgress filling = Set(skillObject.AddComponent<SkillFillingProgress>(), "fillingPerCoin", 0.4f);
            Set(filling, "fillingPerDestroyedObstacle", 0.25f);
            skillObject.SetActive(true);
            var coin = new GaldetroEventParameter();

            // 0.4 + 0.4 + 0.25 makes 1.05, which is capped at 1.
            filling.OnHitCoin(coin);
            filling.OnHitCoin(coin);
            filling.OnDestroyObstacle();
            Assert.Equal(1f, filling.Filling);
            filling.Empty();
            // While PreventFilling is 1, neither a coin nor a destroyed obstacle adds anything.
            // Once it is back at 0, one obstacle adds 0.25.
            filling.PreventFilling = 1;
            filling.OnHitCoin(coin);
            filling.OnDestroyObstacle();
            Assert.Equal(0f, filling.Filling);
            filling.PreventFilling = 0;
            filling.OnDestroyObstacle();
            Assert.Equal(0.25f, filling.Filling);
        }
    }
}
