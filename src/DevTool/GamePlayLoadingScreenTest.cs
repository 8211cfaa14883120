/*
 * Test loading screen that shows or hides its object and writes progress to a label.
 */
using UnityEngine;
using UnityEngine.UI;

using GALDETRO.SceneLoading;
using GALDETRO.UI;

namespace GALDETRO.DevTool
{
    public class GamePlayLoadingScreenTest : LoadingScreen
    {
        [SerializeField] Text progressText;

        public override void Activate()
        {
            this.gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            this.gameObject.SetActive(false);
        }

        public override void OnAdvancing(float progress)
        {
            // Progress is scaled by 100 and truncated, e.g. 0.456 shows as "Loading: 45%".
            this.progressText.text = "Loading: " + (int)(progress * 100) + "%";
        }
    }
}
