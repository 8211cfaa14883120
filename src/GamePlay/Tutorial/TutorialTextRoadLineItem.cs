using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.GamePlay.Tutorial {
    /// <summary>
    /// Shows its tutorial text in the UI Text when its object is enabled.
    /// </summary>
    public class TutorialTextRoadLineItem : MonoBehaviour {

        [SerializeField]
        private Text textDisplay;

        [SerializeField]
        private string tutorialText;


        public string TutorialText {
            get {
                return tutorialText;
            }
            set {
                tutorialText = value;
            }
        }


        private void OnEnable() {
            textDisplay.text = TutorialText;
        }
    }
}
