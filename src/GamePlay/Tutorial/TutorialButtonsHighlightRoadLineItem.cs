using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.GamePlay.Tutorial {
    /// <summary>
    /// When its object is enabled, turns on the highlight of one button, the others off, and shows
    /// the message.
    /// </summary>
    public class TutorialButtonsHighlightRoadLineItem : MonoBehaviour {

        /// <summary>
        /// Indexed like Button: 0 ability, 1 up, 2 down.
        /// </summary>
        [SerializeField]
        private GameObject[] buttonHighlights = new GameObject[3];

        [SerializeField]
        private Text messageDisplay;

        [SerializeField]
        [Range(0, 2)]
        private int button;

        [SerializeField]
        private string messageText;


        /// <summary>
        /// 0 ability, 1 up, 2 down.
        /// </summary>
        public int Button {
            get {
                return button;
            }
            set {
                button = value;
            }
        }

        public string MessageText {
            get {
                return messageText;
            }
            set {
                messageText = value;
            }
        }


        private void OnEnable() {
            for (int i = 0; i < buttonHighlights.Length; i++) {
                buttonHighlights[i].SetActive(i == Button);
            }

            messageDisplay.text = MessageText;
        }
    }
}
