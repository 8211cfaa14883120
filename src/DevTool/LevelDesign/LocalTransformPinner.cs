/*
 * Declares a memberless component allowed only once per GameObject.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign{
	[DisallowMultipleComponent]
	public class LocalTransformPinner: MonoBehaviour{

	}
}
