/*
 * Serializable pairing of a readable name with a RoadElementDesign, edited through the inspector.
 */
using System;
using UnityEngine;


namespace GALDETRO.GamePlay.RoadLine.Elements
{
    [Serializable]
    public class RoadElementDefinition
    {
        [SerializeField] private string friendlyName;
        [SerializeField] private RoadElementDesign designObject;
    }
}
