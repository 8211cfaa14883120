/*
 * Drives the scene flow from splash and intro through the scene loader, the launcher chooser and
 * the game controller's end, pause, restart and main-menu paths. The engine advances with Frames,
 * and private serialized fields are read and written by name through Get, Set and Call. The
 * constructor registers a sceneLoaded handler that records each loaded scene's name in a shared
 * list. Restart clears that list and registers the handler again after resetting the engine host,
 * which stands in for a later launch. The builders wire each component on a root and activate it
 * last, and Dispose resets the statics the tests change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALDETRO.DevTool;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Powerup;
using GALDETRO.GamePlay.Progress;
using GALDETRO.PlayerProgress;
using GALDETRO.SceneLoading;
using GALDETRO.Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GALDETRO.Tests
{
    public class SceneFlowTests : EngineTest
    {
        // The scenes loaded, by name; the scenes themselves are not built.
        private readonly List<string> loaded = new List<string>();

        /// <summary>
        /// xUnit builds a fresh instance for each test, so every test starts recording into an
        /// empty list from its first load.
        /// </summary>
        public SceneFlowTests() => Track();

        public override void Dispose()
        {
            // These statics outlive the test instance, so they are cleared here or a later test
            // would start in on-demand intro mode or with this test's setting.
            IntroComicsController.showOnDemand = false;
            GameSetting.CurrentSetting = null;
            base.Dispose();
        }

        /// <summary>
        /// Each call adds another handler. The single-entry assertions after Restart depend on only
        /// one handler recording once the engine host has been reset.
        /// </summary>
        private void Track() => SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);

        // A SceneLoader (awake unless its parent is inactive) whose loading screen prototype is a
        // GamePlayLoadingScreenTest with its Text, kept under the loader as a prefab would be.
        private static SceneLoader Loader(Transform parent, float from = 0f, float to = 1f)
        {
            GameObject loaderObject = Inactive("SceneLoader", parent);
            GameObject screenObject = Inactive("LoadingScreen", loaderObject.transform);
            GamePlayLoadingScreenTest screen = screenObject.AddComponent<GamePlayLoadingScreenTest>();
            // The Text sits on the screen's own object, which is why the SceneLoader test finds it
            // with screen.GetComponent<Text>().
            Set(screen, "progressText", screenObject.AddComponent<Text>());
            SceneLoader loader = loaderObject.AddComponent<SceneLoader>();
            // The screen under the loader is only a prototype; the SceneLoader test expects the
            // loader's loadingScreen to be a different instance.
            Set(loader, "loadingScreenPrototype", screen);
            // from and to bound the progress the screen shows. With 0.2 and 0.8, a load at 0 reads
            // 20% and a held load reads 74%.
            Set(loader, "progressFrom", from);
            Set(loader, "progressTo", to);
            // Activation comes after every field is injected, so anything run on activation
            // already sees the prototype and the progress range.
            loaderObject.SetActive(true);
            return loader;
        }

        private static GameSetting CurrentSetting(int storyId = 0)
        {
            // The fresh setting gets a PlayerPrototype and becomes the static current setting,
            // which the game controller and finish components read from. storyId decides which
            // StoryFinished_ key gets saved.
            GameSetting setting = ScriptableObject.CreateInstance<GameSetting>();
            setting.PlayerPrototype = ScriptableObject.CreateInstance<PlayerPrototype>();
            setting.StoryId = storyId;
            GameSetting.CurrentSetting = setting;
            return setting;
        }

        // The game play scene's controller with its loader and progress saving.
        private static GameController Game(out CoinProgress coins, out ScoreProgress score)
        {
            GameObject root = Inactive("GameController");
            coins = root.AddComponent<CoinProgress>();
            score = root.AddComponent<ScoreProgress>();
            // SaveGameProgress holds the same CoinProgress and ScoreProgress that the caller gets
            // back, so coins and score added through the out parameters are what EndGame saves.
            SaveGameProgress save = root.AddComponent<SaveGameProgress>();
            Set(save, "coinProgress", coins);
            Set(save, "scoreProgress", score);
            GameController controller = root.AddComponent<GameController>();
            Set(controller, "saveGameProgress", save);
            // The loader is parented under the game root, so it shares the root's activation, and
            // the tests can reach it again through the controller's sceneLoader field.
            Set(controller, "sceneLoader", Loader(root.transform));
            root.SetActive(true);
            return controller;
        }

        [Fact]
        public void SplashLoadsIntroAfterShowTimeOfScaledTime()
        {
            GameObject splash = Inactive("Splash");
            Set(splash.AddComponent<SplashScreenController>(), "showTime", 1f);
            splash.SetActive(true);

            // With timeScale at 0, 100 frames add no time toward showTime, so nothing may load
            // yet.
            Time.timeScale = 0f;
            Frames(100);
            Assert.Empty(loaded);
            Time.timeScale = 1f;
            // At normal speed 45 frames stay short of the 1-second showTime and 55 pass it, so
            // Intro loads only in the last step.
            Frames(45);
            Assert.Empty(loaded);
            Frames(10);
            Assert.Equal(new[] { "Intro" }, loaded);
        }

        [Fact]
        public void DataVersionMarkerSavesV0OnWake()
        {
            // An earlier value is written first, so the assertion shows the marker overwrote it
            // with v0 rather than finding the key unset.
            PlayerPrefs.SetString("DataVersion", "old");
            new GameObject("Marker").AddComponent<DataVersionMarker>();
            // The prefs are reloaded before reading, as the other tests do, so the check is about
            // the stored value.
            PlayerPrefs.Reload();
            Assert.Equal("v0", PlayerPrefs.GetString("DataVersion"));
        }

        // The intro scene: the music player kept from the splash, a loader, a launcher and the comic.
        private IntroComicsController Intro(AudioClip music, out AudioSource player, out Animator animator)
        {
            GameObject soundObject = new GameObject("SoundPlayer");
            soundObject.AddComponent<SoundPlayer>();
            // The AudioSource comes from the SoundPlayer's object after SoundPlayer is added; the
            // intro test watches its clip and isPlaying.
            player = soundObject.GetComponent<AudioSource>();
            GameObject root = Inactive("Intro");
            SceneLoader loader = Loader(root.transform);
            GamePlayLauncher launcher = root.AddComponent<GamePlayLauncher>();
            // The launcher gets its own blank setting. After a skip, the test reads the mode from
            // the static GameSetting.CurrentSetting.
            Set(launcher, "gameSetting", ScriptableObject.CreateInstance<GameSetting>());
            Set(launcher, "sceneLoader", loader);
            // The Animator lets the test read the NextPage bool that OnClickNext sets.
            animator = root.AddComponent<Animator>();
            IntroComicsController intro = root.AddComponent<IntroComicsController>();
            Set(intro, "sceneLoader", loader);
            Set(intro, "gamePlayLauncher", launcher);
            Set(intro, "comicsBackgroundMusic", music);
            Set(intro, "animator", animator);
            root.SetActive(true);
            return intro;
        }

        private void Restart()
        {
            // The prefs are reloaded but not cleared, so keys saved earlier, such as
            // ShowedIntroComics and the tutorial pass, carry into the next launch.
            EngineHost.Reset();
            PlayerPrefs.Reload();
            loaded.Clear();
            Track();
        }

        [Fact]
        public void IntroComicShowsOnFirstLaunchOnlyAndSkipMovesOn()
        {
            // The clip is a 60-second mono clip at 44100 Hz (44100 × 60 samples), long enough to
            // still be playing after 20 frames.
            AudioClip music = AudioClip.Create("Comic", 44100 * 60, 1, 44100, false);

            // First launch, tutorial not passed: the comic plays and waits; skip launches the tutorial.
            IntroComicsController intro = Intro(music, out AudioSource player, out Animator animator);
            Frames(20);
            Assert.Same(music, player.clip);
            Assert.True(player.isPlaying);
            Assert.Empty(loaded);
            intro.OnClickNext();
            Assert.True(animator.GetBool("NextPage"));
            // Skipping on a first launch stops the music and hands a Tutorial-mode setting to the
            // launcher, which then loads GamePlayPreloader.
            intro.OnClickSkip();
            Assert.False(player.isPlaying);
            Assert.Equal(GameMode.Tutorial, GameSetting.CurrentSetting.GameMode);
            Frames(6);
            Assert.Equal(new[] { "GamePlayPreloader" }, loaded);

            // A later launch, tutorial passed: on to the main menu at once, no music.
            Restart();
            // The first launch has already stored that the comic was shown, so once the tutorial
            // is passed the intro goes straight to the menu.
            Assert.True(PlayerPrefs.HasKey("ShowedIntroComics"));
            TutorialProgress.Instance.SetPassed();
            Intro(music, out player, out _);
            Frames(6);
            // A null clip shows the comic music was never assigned on this path.
            Assert.Null(player.clip);
            Assert.Equal(new[] { "MainMenu" }, loaded);

            // Shown on demand once more; repeated skips load the menu once.
            Restart();
            IntroComicsController.showOnDemand = true;
            intro = Intro(music, out player, out _);
            Frames(20);
            Assert.True(player.isPlaying);
            Assert.Empty(loaded);
            // The on-demand flag is cleared once the comic starts, so it forces the comic only one
            // time.
            Assert.False(IntroComicsController.showOnDemand);
            intro.OnClickSkip();
            Frames(2);
            // The second skip, two frames after the first, must not start another load; only one
            // MainMenu entry is expected.
            intro.OnClickSkip();
            Frames(6);
            Assert.Equal(new[] { "MainMenu" }, loaded);
        }

        [Fact]
        public void SceneLoaderMapsProgressHoldsActivationAndRunsOneLoadAtATime()
        {
            // With no parent the loader is awake at once, and its progress range of 0.2 to 0.8
            // drives the percentages below.
            SceneLoader loader = Loader(null, 0.2f, 0.8f);
            // DontDestroyOnLoad keeps the loader alive through the Shop loads so it can be started
            // a second time.
            UnityEngine.Object.DontDestroyOnLoad(loader.gameObject);
            // The recorded name is Shop without the folder, because sceneLoaded reports
            // scene.name.
            loader.SceneName = "Scenes/Shop";
            loader.SetAutoActivateSceneFlag(false);
            loader.SetAutoShowLoadingScreenFlag(false);
            loader.StartLoading();
            var screen = (GamePlayLoadingScreenTest)Get(loader, "loadingScreen");
            Text text = screen.GetComponent<Text>();
            Assert.NotSame(loader.GetComponentInChildren<GamePlayLoadingScreenTest>(true), screen);
            Assert.False(screen.gameObject.activeSelf);
            // At the start the progress is 0, which maps to the lower bound 0.2 and shows as 20%.
            Assert.Equal("Loading: 20%", text.text);
            // 0.456 shows as 45%, so the screen drops the fraction of a percent instead of
            // rounding up to 46.
            screen.OnAdvancing(0.456f);
            Assert.Equal("Loading: 45%", text.text);
            // Starting again while a load is still running throws.
            Assert.Throws<Exception>(() => loader.StartLoading());

            Frames(20);
            Assert.Empty(loaded);
            // Unity holds a load that may not activate at a progress of 0.9. Mapped into the
            // range, 0.2 + 0.9 × (0.8 − 0.2) = 0.74, which matches 74%.
            Assert.Equal("Loading: 74%", text.text);
            // The display reads 0.74, yet a threshold of 0.8 keeps the screen hidden while 0.95
            // shows it. The threshold is therefore checked against a value of at least 0.8 and
            // below 0.95, not against the displayed one.
            loader.ShowLoadingScreenIfProgressLessThan(0.8f);
            Assert.False(screen.gameObject.activeSelf);
            loader.ShowLoadingScreenIfProgressLessThan(0.95f);
            Assert.True(screen.gameObject.activeSelf);

            // Releasing the held activation lets Shop finish loading within two frames.
            loader.ActivateLaunchingProcess();
            Frames(2);
            Assert.Equal(new[] { "Shop" }, loaded);
            loader.SetAutoActivateSceneFlag(true);
            // A finished load frees the loader, so this second start does not throw. It creates a
            // new screen instance, which is fetched again.
            loader.StartLoading();
            screen = (GamePlayLoadingScreenTest)Get(loader, "loadingScreen");
            Assert.False(screen.gameObject.activeSelf);
            loader.ShowLoadingScreen();
            Assert.True(screen.gameObject.activeSelf);
            Frames(6);
            Assert.Equal(new[] { "Shop", "Shop" }, loaded);
        }

        [Fact]
        public void LauncherTestSetsTheLaunchersChoice()
        {
            PlayerPrototype first = ScriptableObject.CreateInstance<PlayerPrototype>();
            PlayerPrototype second = ScriptableObject.CreateInstance<PlayerPrototype>();
            GameObject root = Inactive("Launcher");
            GamePlayLauncher launcher = root.AddComponent<GamePlayLauncher>();
            Set(launcher, "gameMode", GameMode.Story);
            Set(launcher, "playerLevel", 9);
            GamePlayLauncherTest chooser = root.AddComponent<GamePlayLauncherTest>();
            Set(chooser, "gamePlayLauncher", launcher);
            ((List<PlayerPrototype>)Get(chooser, "PlayerPrototypes")).AddRange(new[] { first, second });
            root.SetActive(true);

            // Values set on the launcher before activation are replaced by the chooser's defaults:
            // Endless mode, the first prototype and level 0.
            Assert.Equal(GameMode.Endless, launcher.GameMode);
            Assert.Same(first, launcher.PlayerPrototype);
            Assert.Equal(0, launcher.PlayerLevel);
            chooser.SetGameMode(1);
            Assert.Equal(GameMode.Tutorial, launcher.GameMode);
            chooser.SetGameMode(7);
            Assert.Equal(GameMode.Test, launcher.GameMode);
            chooser.SetGameMode(5);
            chooser.SetPlayerPrototype(1);
            // 2.9 gives level 2, so the level is truncated, not rounded. Index 5 is expected to
            // select Story mode with StoryId 3.
            chooser.SetPlayerLevel(2.9f);
            Assert.Equal((GameMode.Story, 3, 2), (launcher.GameMode, launcher.StoryId, launcher.PlayerLevel));
            Assert.Same(second, launcher.PlayerPrototype);
        }

        [Fact]
        public void EndGameSavesProgressBeforeTheEndEventThenIsOver()
        {
            GameSetting setting = CurrentSetting();
            PlayerPrefs.SetInt("Coins", 10);
            PlayerPrefs.SetInt("HighScore", 3);
            PlayerPrefs.Save();
            GameController controller = Game(out CoinProgress coins, out ScoreProgress score);
            // The state starts at Stopped, so if the end event never fires the Playing assertion
            // fails.
            GameState stateAtEvent = GameState.Stopped;
            int savedCoins = 0;
            ((UnityEvent)Get(controller, "EndGameEvent")).AddListener(() =>
            {
                stateAtEvent = controller.GameState;
                PlayerPrefs.Reload();
                savedCoins = PlayerPrefs.GetInt("Coins");
            });
            for (int i = 0; i < 4; i++)
            {
                // Four hits of 1.5 coins add 6 to the stored 10, giving the 16 read inside the
                // event. Four score hits make 4, which beats the stored high score of 3.
                coins.OnHitCoin(new GaldetroEventParameter { Float = 1.5f });
                score.OnHitCoin(new GaldetroEventParameter());
            }

            controller.EndGame();
            // Inside the event the game is still Playing, yet the coins are already saved. Saving
            // comes before the event, and the switch to Over comes after it.
            Assert.Equal(GameState.Playing, stateAtEvent);
            Assert.Equal(16, savedCoins);
            Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
            Assert.True(score.NewHighScore);
            Assert.Equal(GameState.Over, controller.GameState);

            // No coins saved when the setting says so; an equal score is no new high score.
            Set(setting, "saveCoins", false);
            score.NewHighScore = false;
            // With saveCoins off the stored coins stay at 16. A score of 4 only equals the stored
            // 4, so the high score is not reported as new.
            controller.EndGame();
            Assert.Equal(16, savedCoins);
            Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
            Assert.False(score.NewHighScore);
        }

        [Fact]
        public void LostFocusPausesRestartResumesAndMainMenuLoadsWithScreen()
        {
            CurrentSetting();
            GameController controller = Game(out _, out _);
            SceneLoader loader = (SceneLoader)Get(controller, "sceneLoader");
            loader.SetAutoShowLoadingScreenFlag(false);
            loader.SetAutoActivateSceneFlag(false);
            // GoToMainMenu shows the screen and completes the MainMenu load even though both
            // loader flags were turned off just above.
            controller.GoToMainMenu();
            Assert.Equal(GameState.Stopped, controller.GameState);
            Assert.True(((Component)Get(loader, "loadingScreen")).gameObject.activeSelf);
            Frames(6);
            Assert.Equal(new[] { "MainMenu" }, loaded);

            // This second controller builds its own loader, and the earlier MainMenu entry stays
            // in the list checked after the restart.
            controller = Game(out _, out _);
            Add<PauseGameWhenLostFocus>(controller.gameObject, "pauseGameWhenLostFocus", true);
            int resumed = 0;
            ((UnityEvent)Get(controller, "resumeGameEvent")).AddListener(() => resumed++);
            // Gaining focus while playing changes nothing. Losing focus pauses, and regaining
            // focus leaves the game paused with timeScale 0.
            EngineHost.SendApplicationFocus(true);
            Assert.Equal(GameState.Playing, controller.GameState);
            EngineHost.SendApplicationFocus(false);
            Assert.Equal(GameState.Paused, controller.GameState);
            EngineHost.SendApplicationFocus(true);
            Assert.Equal(0f, Time.timeScale);

            // RestartGame first resumes, firing resumeGameEvent once and setting timeScale back to
            // 1. It then stops the game and loads GamePlayPreloader.
            controller.RestartGame();
            Assert.Equal(1, resumed);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(GameState.Stopped, controller.GameState);
            Assert.Equal(new[] { "MainMenu", "GamePlayPreloader" }, loaded);

            // Only a playing game is paused.
            controller = Game(out _, out _);
            Add<PauseGameWhenLostFocus>(controller.gameObject, "pauseGameWhenLostFocus", true);
            // A game that is already Over ignores the loss of focus, and time keeps running.
            controller.GameState = GameState.Over;
            EngineHost.SendApplicationFocus(false);
            Assert.Equal(GameState.Over, controller.GameState);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void FinishTutorialMarksPassedThenEndsTheGame()
        {
            CurrentSetting();
            GameController controller = Game(out _, out _);
            bool passedAtEnd = false;
            ((UnityEvent)Get(controller, "EndGameEvent")).AddListener(() => passedAtEnd = TutorialProgress.Instance.Passed);
            new GameObject("Finish").AddComponent<FinishTutorial>().Finish();
            Assert.True(passedAtEnd);
            Assert.Equal(GameState.Over, controller.GameState);
            // Reading Passed again after a reload shows the pass was saved, not only set in
            // memory.
            PlayerPrefs.Reload();
            Assert.True(TutorialProgress.Instance.Passed);
        }

        [Fact]
        public void FinishStoryItemRecordsTheStoryAtOnceAndEndsTheGameLater()
        {
            CurrentSetting(storyId: 2);
            GameController controller = Game(out _, out _);
            GameObject itemObject = Inactive("FinishItem");
            FinishStoryItemController item = itemObject.AddComponent<FinishStoryItemController>();
            Set(item, "timeBeforeEndGame", 1f);
            itemObject.SetActive(true);

            item.EndGame();
            Assert.True(controller.HitFinishItem);
            PlayerPrefs.Reload();
            // The finished story is saved under StoryFinished_ plus the setting's StoryId, here 2,
            // as soon as the item ends the game and before the delay.
            Assert.Equal(1, PlayerPrefs.GetInt("StoryFinished_2"));
            controller.PauseGame();
            // While paused, 100 frames add nothing to the 1-second delay. After resuming, 45
            // frames stay short of it and 55 pass it, as with the splash.
            Frames(100);
            controller.ResumeGame();
            Frames(45);
            Assert.Equal(GameState.Playing, controller.GameState);
            Frames(10);
            Assert.Equal(GameState.Over, controller.GameState);
        }

        [Fact]
        public void GameSettingMusicValidityTimesAndDumbPoolingInstruction()
        {
            GameSetting setting = ScriptableObject.CreateInstance<GameSetting>();
            Assert.Null(setting.GetRandomBackgroundMusic());
            Assert.False(setting.IsValid);
            var clips = Enumerable.Range(0, 3).Select(i => AudioClip.Create("Music" + i, 100, 1, 100, false)).ToList();
            ((List<AudioClip>)Get(setting, "backgroundMusic")).AddRange(clips);
            var drawn = new HashSet<AudioClip>();
            // With three clips, the chance that 200 draws miss any one of them is at most 3 ×
            // (2/3)^200, so every clip is expected to be drawn.
            for (int i = 0; i < 200; i++)
            {
                drawn.Add(setting.GetRandomBackgroundMusic());
            }
            Assert.Equal(clips.ToHashSet(), drawn);

            PlayerPrototype prototype = ScriptableObject.CreateInstance<PlayerPrototype>();
            Set(prototype, "thunderItemTime", 4f);
            setting.PlayerPrototype = prototype;
            setting.PlayerLevel = 10;
            Assert.True(setting.IsValid);
            // These are the expected times at level 10 for a base thunder time of 4, compared to
            // four decimal places.
            Assert.Equal(4.5f, setting.GetItemEffectiveTime(PowerupKind.Thunder), 4);
            Assert.Equal(6f, setting.GetAbilityEffectiveTime(), 4);

            Call(setting, "CreateDumbPoolingInstruction");
            Dictionary<int, int> instruction = setting.RoadElementPoolingInstruction;
            // The pooling instruction has keys 0 to 19, each with a count of 0.
            Assert.Equal(Enumerable.Range(0, 20), instruction.Keys.OrderBy(k => k));
            Assert.All(instruction.Values, count => Assert.Equal(0, count));
        }
    }
}
