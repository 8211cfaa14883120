/*
 * Declares a ScriptableObject subclass with no fields or methods of its own.
 */
using UnityEngine;

namespace GALDETRO.DevTool.Build{
public class ScenesBuildSetting : ScriptableObject {
}}
