/*
 * Plays the intro comics with their music, or moves straight on when a PlayerPrefs key shows they
 * were seen and no replay was requested through showOnDemand. Leaving the comics loads the main
 * menu if the tutorial is passed, otherwise it launches tutorial mode.
 */
using UnityEngine;
using GALDETRO.SceneLoading;
using GALDETRO.Sound;
using GALDETRO.PlayerProgress;

namespace GALDETRO{
public class IntroComicsController : MonoBehaviour {
    #region Static and Configuration
    private const string ShowedIntroComicsKey = "ShowedIntroComics";

    private const bool testMode = false;
    #endregion

    [SerializeField] private SceneLoader sceneLoader;
    [SerializeField] private GamePlayLauncher gamePlayLauncher;
    [SerializeField] private GameObject skipButton;
    [SerializeField] private AudioClip comicsBackgroundMusic;
    [SerializeField] private Animator animator;

    public static bool showOnDemand = false;

    void Start(){
        // showOnDemand is cleared after one use, so a requested replay applies to a single visit.
        if(!showOnDemand && ShowedIntroComics()){
            MoveToNextScene();
            return;
        }
        showOnDemand = false;

		SoundPlayer.Instance.PlayBackground(comicsBackgroundMusic, true);
    }

    private bool loadingMainMenu;

    private void LoadMainMenu(){
        // Guards against starting the main menu load twice.
        if (loadingMainMenu){
            return;
        }

        loadingMainMenu = true;

        sceneLoader.SceneName = "Scenes/MainMenu";
        sceneLoader.StartLoading();
    }

    public void SaveShowedIntroAndMoveToNextScene(){
        SaveShowedIntroComics();
        MoveToNextScene();
    }

    private void MoveToNextScene(){
		SoundPlayer.Instance.PlayBackground(new AudioClip[1], false);

	    if (TutorialProgress.Instance.Passed){
	        LoadMainMenu();
	    } else{
	        gamePlayLauncher.StartLaunchingTutorialMode();
	    }
	}

    private bool ShowedIntroComics(){
        // Only the key's presence counts; the stored value is never read.
        return PlayerPrefs.HasKey(ShowedIntroComicsKey);
    }

    private void SaveShowedIntroComics(){
        PlayerPrefs.SetInt(ShowedIntroComicsKey, 1);
        PlayerPrefs.Save();
    }

    public void OnClickNext(){
        animator.SetTrigger("NextPage");
    }

    public void OnClickSkip(){
        SaveShowedIntroAndMoveToNextScene();
    }
}}
