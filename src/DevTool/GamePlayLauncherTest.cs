/*
 * Sets a GamePlayLauncher's mode, player prototype and level from plain numbers, and Awake sets
 * all three to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay;
using GALDETRO.SceneLoading;

namespace GALDETRO.DevTool {
	public class GamePlayLauncherTest: MonoBehaviour {
		[SerializeField] private GamePlayLauncher gamePlayLauncher;

		[SerializeField] private List<PlayerPrototype> PlayerPrototypes = new List<PlayerPrototype>();

		private void Awake(){
			SetGameMode(0);
			SetPlayerPrototype(0);
			SetPlayerLevel(0);
		}

		public void SetGameMode(int gameMode){
			switch(gameMode){
			case 0:
				gamePlayLauncher.GameMode = GameMode.Endless;
				break;
			case 1:
				gamePlayLauncher.GameMode = GameMode.Tutorial;
				break;
			case 7:
				gamePlayLauncher.GameMode = GameMode.Test;
				break;
			// Any code other than 0, 1 and 7 selects story mode with StoryId equal to the code
			// minus 2: 3 gives story 1, 8 gives story 6, and a negative code gives a negative id.
			default:
				gamePlayLauncher.GameMode = GameMode.Story;
				gamePlayLauncher.StoryId = gameMode - 2;
				break;
			}
		}

		public void SetPlayerPrototype(int prototypeId){
			gamePlayLauncher.PlayerPrototype = PlayerPrototypes[prototypeId];
		}

		public void SetPlayerLevel(int level){
			gamePlayLauncher.PlayerLevel = level;
		}

		/// <summary>
		/// Truncates toward zero, so 2.9 sets level 2.
		/// </summary>
		public void SetPlayerLevel(float level){
			SetPlayerLevel((int)level);
		}
	}
}
