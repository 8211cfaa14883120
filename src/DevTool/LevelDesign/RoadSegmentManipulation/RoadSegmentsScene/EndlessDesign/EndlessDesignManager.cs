/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene.EndlessDesign{
public class EndlessDesignManager : MonoBehaviour{
}}
