using UnityEngine;
using GALDETRO.GamePlay.Condition.RoadElementsCommand;

namespace GALDETRO.DevTool.LevelDesign.GizmosDrawer{
	public class IceHellDynamicGizmos: MonoBehaviour {

		/// <summary>
		/// Draws nothing.
		/// </summary>
		public void OnDrawGizmos(){

		}
	}
}
