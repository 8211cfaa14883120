/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign{
	public class GameDesignNote: MonoBehaviour {
	}
}
