/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.RoadSegmentsScene{
public class RoadSegmentsScenesGroupExporter : MonoBehaviour{
}}
