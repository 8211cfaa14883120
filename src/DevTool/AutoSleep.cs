/*
 * Deactivates the chosen GameObject once: inside Awake when the delay is exactly zero, otherwise
 * after that many seconds of scaled time, logging a warning each time.
 */
using UnityEngine;
using System.Collections;

namespace GALDETRO.DevTool{
	public class AutoSleep: MonoBehaviour {
		[SerializeField] private GameObject subjectGameObject;

		[SerializeField] private float delayTime;

		void Awake () {
			StartCoroutine(AwakeCoroutine());
		}

		private IEnumerator AwakeCoroutine(){
			Debug.LogWarning("Used AutoSleep");
			if(delayTime == 0.0f){
				Sleep();
			}else{
				yield return new WaitForSeconds(delayTime);
				Sleep();
			}
			yield return null;
		}

		private void Sleep(){
			subjectGameObject.SetActive(false);
		}
	}
}
