using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    // RoadElementsManager.cs

    // Class nay co chuc nang quan ly cac thuoc tinh cua RoadElement

    [CreateAssetMenu]
    public class RoadElementsManager : ScriptableObject
    {
        [SerializeField] private List<RoadElementDefinition> elementsDefinitions = new List<RoadElementDefinition>();
    }
}
