/*
 * After showTime seconds, counted from Start, loads the Intro scene synchronously and replaces the
 * splash scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GALDETRO
{
    public class SplashScreenController : MonoBehaviour
    {
        [SerializeField]
        private float showTime = 3f;

        private void Start() => StartCoroutine(WaitToNextScene());

        private IEnumerator WaitToNextScene()
        {
            // WaitForSeconds counts scaled game time.
            yield return new WaitForSeconds(showTime);
            SceneManager.LoadScene("Scenes/Intro");
        }
    }
}
