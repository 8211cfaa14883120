/*
 * Declares an ObjectFollower subclass that adds and overrides nothing.
 */
using UnityEngine;
using GALDETRO.GamePlay.Movement;

namespace GALDETRO.DevTool.LevelDesign{
	public class ObjectFollowerSimpleEditor: ObjectFollower {
	}
}
