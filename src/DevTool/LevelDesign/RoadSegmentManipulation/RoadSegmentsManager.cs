/*
 * Declares a memberless MonoBehaviour; the manipulator components require one beside them.
 */
using UnityEngine;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.RoadLine;

namespace GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation{
    public class RoadSegmentsManager : MonoBehaviour{
    }
}
