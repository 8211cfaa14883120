/*
 * Keeps reusable road element instances grouped by element id, so the road can show elements
 * without creating each one fresh. On Awake the scene prototypes are prepared, hidden and indexed
 * by id. Each prototype is then cloned into a per-id stack whose starting size comes from the
 * current game setting's pooling instruction. GetAnElement takes the most recently stored instance
 * for the data's id and clones one more from the prototype when that stack is empty. PushBack
 * returns an instance to its id's stack, and an editor menu action fills the prototype list from a
 * root transform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    public class RoadElementsPool : MonoBehaviour
    {
        /// <summary>
        /// Ids missing from the pooling instruction get this many clones, so their first request in
        /// GetAnElement creates one on demand.
        /// </summary>
        private const int DefaultNumberOfClones = 0;

        [Header("Editor utility")]
        [SerializeField]
        private Transform roadElementsPrototypeRoot;

        [SerializeField]
        private List<RoadElement> elementsPrototypes = new List<RoadElement>();

        /// <summary>
        /// Free instances per element id, used as stacks: instances are taken from and returned to
        /// the end of each list.
        /// </summary>
        private Dictionary<int, List<RoadElement>> elementsDictionary = new Dictionary<int, List<RoadElement>>();
        /// <summary>
        /// Maps each id to the prototype that GetAnElement clones when that id's stack runs dry.
        /// </summary>
        private Dictionary<int, RoadElement> prototypeDictionary = new Dictionary<int, RoadElement>();

        private void Awake()
        {
            // Prototypes are prepared and deactivated first so that clones made by BuildThePool
            // copy an inactive object and stay hidden until GetAnElement activates them.
            InitializePrototypes();
            BuildPrototypeDictionary();
            BuildThePool(GetPoolingInstruction());
        }

        private void BuildPrototypeDictionary()
        {
            foreach (RoadElement prototype in elementsPrototypes)
            {
                // Two prototypes with the same ElementId stop Awake with an exception here, before
                // any cloning.
                if (prototypeDictionary.ContainsKey(prototype.ElementId))
                {
                    throw new System.Exception(string.Format("RoadElementsPool.BuildPrototypeDictionary: same prototypeId ({0}) detected", prototype.ElementId));
                }
                prototypeDictionary.Add(prototype.ElementId, prototype);
            }
        }

        private void BuildThePool(Dictionary<int, int> poolingInstruction)
        {
            foreach (RoadElement prototype in elementsPrototypes)
            {
                if (elementsDictionary.ContainsKey(prototype.ElementId))
                {
                    throw new System.Exception(string.Format("RoadElementsPool.BuildThePool: same prototypeId ({0}) detected", prototype.ElementId));
                }
                int prototypeId = prototype.ElementId;
                int numberOfClones = DefaultNumberOfClones;
                if (poolingInstruction.ContainsKey(prototypeId))
                {
                    numberOfClones = poolingInstruction[prototypeId];
                }
                // Example: with an instruction of {3: 5}, prototype id 3 gets five clones and
                // every other id gets an empty list.
                elementsDictionary.Add(prototypeId, GetClonedRoadElements(prototype, numberOfClones));
            }
        }

        private Dictionary<int, int> GetPoolingInstruction()
        {
            // Falls back to an empty instruction when there is no current setting or it carries no
            // instruction, which gives every id zero clones.
            Dictionary<int, int> poolingInstruction = null;
            if (GameSetting.CurrentSetting != null)
            {
                poolingInstruction = GameSetting.CurrentSetting.RoadElementPoolingInstruction;
            }
            if (poolingInstruction == null)
            {
                poolingInstruction = new Dictionary<int, int>();
            }
            return poolingInstruction;
        }

        private List<RoadElement> GetClonedRoadElements(RoadElement prototype, int numberOfClones)
        {
            List<RoadElement> clonedRoadElements = new List<RoadElement>();
            for (int i = 0; i < numberOfClones; i++)
            {
                clonedRoadElements.Add(CloneRoadElement(prototype));
            }
            return clonedRoadElements;
        }

        private RoadElement CloneRoadElement(RoadElement originalRoadElement)
        {
            RoadElement clonedRoadElement = Instantiate(originalRoadElement);
            // Clones are set up the same way as the prototypes in InitializePrototypes.
            clonedRoadElement.Initialize();
            clonedRoadElement.InstanceInitialize();
            return clonedRoadElement;
        }

        private void InitializePrototypes()
        {
            foreach (RoadElement prototype in elementsPrototypes)
            {
                prototype.RoadElementsPool = this;
                prototype.Initialize();
                prototype.InstanceInitialize();
                prototype.gameObject.SetActive(false);
            }
        }

        private void AddNewElementsToPool(RoadElement prototype, int numberOfClones)
        {
            int prototypeId = prototype.ElementId;
            for (int i = 0; i < numberOfClones; i++)
            {
                elementsDictionary[prototypeId].Add(CloneRoadElement(prototype));
            }
            // A warning is logged on each growth, so demand beyond the configured count shows up
            // in the log.
            Debug.LogWarning(string.Format("RoadElementsPool.AddNewElementsToPool: prototypeId={0}, numberOfClones={1}", prototype.ElementId, numberOfClones));
        }

        public void PushBack(RoadElement roadElement)
        {
            // Only stores the instance for reuse: it does not deactivate it or check for a
            // duplicate entry. The id must already have a stack, or the lookup throws.
            elementsDictionary[roadElement.ElementId].Add(roadElement);
        }

        public RoadElement GetAnElement(RoadElementData data, Vector2 roadSegmentPosition)
        {
            int elementId = data.ElementId;
            // An id with no stack or prototype throws on these lookups; an empty stack grows by
            // one clone.
            if (elementsDictionary[elementId].Count == 0)
            {
                AddNewElementsToPool(prototypeDictionary[elementId], 1);
            }
            // Taking from the end keeps RemoveAt cheap and hands out the most recently pushed-back
            // instance first.
            int index = elementsDictionary[elementId].Count - 1;
            RoadElement instance = elementsDictionary[elementId][index];
            elementsDictionary[elementId].RemoveAt(index);
            // Resurrect runs before SetActive, so the element receives its data and segment
            // position before it becomes active.
            instance.Resurrect(data, roadSegmentPosition);
            instance.gameObject.SetActive(true);
            return instance;
        }

        #region Editor utility

        [ContextMenu("Get prototypes")]
        private void RoadElementPrototypes()
        {
            // Includes inactive children, so hidden prototypes under the root are collected too.
            elementsPrototypes = new List<RoadElement>(roadElementsPrototypeRoot.GetComponentsInChildren<RoadElement>(true));
        }

        #endregion
    }
}
