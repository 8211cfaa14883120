/*
 * On reaching the story's finish item, flags the hit on GameController and records the story from
 * the current setting as finished. It then ends the game after a configurable delay.
 */
using GALDETRO.PlayerProgress;
using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class FinishStoryItemController : MonoBehaviour {

        [SerializeField]
        private float timeBeforeEndGame = 3;


        public void EndGame() {
            GameController.Current.HitFinishItem = true;
            SaveStoryProgress();
            StartCoroutine(WaitToEndGame());
        }


        private IEnumerator WaitToEndGame() {
            // WaitForSeconds uses scaled time, so a pause at time scale 0 holds back the end of
            // the game until play resumes.
            yield return new WaitForSeconds(timeBeforeEndGame);
            GameController.Current.EndGame();
        }

        private void SaveStoryProgress() {
            int storyId = GameSetting.CurrentSetting.StoryId;
            StoryProgress.Instance.FinishStory(storyId);
        }
    }
}
