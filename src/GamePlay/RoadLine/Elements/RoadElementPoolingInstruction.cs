/*
 * Serialized pairs of element id and initial instance count, kept as two parallel arrays and
 * turned into a dictionary on demand.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    [System.Serializable]
    public class RoadElementPoolingInstruction
    {
        [SerializeField] int[] elementsId;
        [SerializeField] int[] numberOfInitialInstances;

        public RoadElementPoolingInstruction() { }

        public Dictionary<int, int> PoolingInstruction
        {
            get
            {
                // Returns null when no ids are set; otherwise builds a fresh dictionary on every
                // read, and a repeated id makes Dictionary.Add throw.
                if (elementsId == null)
                {
                    return null;
                }

                Dictionary<int, int> instruction = new Dictionary<int, int>();

                for (int i = 0; i < elementsId.Length; i++)
                {
                    instruction.Add(elementsId[i], numberOfInitialInstances[i]);
                }

                return instruction;
            }
        }

        public void CreateDumbData()
        {
            // Ids 0 to 19 each get an entry, while every count stays at the int default of 0.
            elementsId = new int[20];
            numberOfInitialInstances = new int[20];

            for (int elementId = 0; elementId < 20; elementId++)
            {
                elementsId[elementId] = elementId;
            }
        }
    }
}
