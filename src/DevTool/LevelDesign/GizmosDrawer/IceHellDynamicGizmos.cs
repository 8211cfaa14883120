/*
 * Declares a component whose gizmo-drawing callback has an empty body.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign.GizmosDrawer{
	public class IceHellDynamicGizmos: MonoBehaviour {

		public void OnDrawGizmos(){

		}
	}
}
