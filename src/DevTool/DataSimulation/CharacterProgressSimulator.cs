/*
 * Declares a ScriptableObject subclass with no fields or methods of its own.
 */
using UnityEngine;

namespace GALDETRO.DevTool.DataSimulation{
public class CharacterProgressSimulator : ScriptableObject {
}}
