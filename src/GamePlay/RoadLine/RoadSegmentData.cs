/*
 * Serializable description of a road segment: its length, its element data and whether a pet
 * summoner is among them. It is stored in binary text assets and read back through the cached
 * RoadSegmentDataManager.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.GamePlay.RoadLine
{
    [Serializable]
    public class RoadSegmentData
    {

        #region Fileds

        private bool containPetSummoner;

        private RoadElementData[] roadElementsData;

        /// <summary>
        /// Used when the data is built with new RoadSegmentData() and not given a length.
        /// </summary>
        private float length = 10f;

        #endregion

        #region Properties

        public float Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public RoadElementData[] RoadElementsData
        {
            get
            {
                return roadElementsData;
            }
            set
            {
                roadElementsData = value;
            }
        }

        public bool ContainPetSummoner
        {
            get
            {
                return containPetSummoner;
            }
            set
            {
                containPetSummoner = value;
            }
        }

        #endregion

        #region Public methods
        public bool ContainsElement(int elementId)
        {
            // Linear scan; roadElementsData must be set first, since a new instance leaves it
            // null.
            for (int i = 0; i < roadElementsData.Length; i++)
            {
                if (roadElementsData[i].ElementId == elementId)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Static methods
        public static RoadSegmentData GetFromTextAsset(TextAsset textAsset)
        {
            // Results are cached per asset, so every caller of the same asset gets the same
            // instance and any change to it is seen by all.
            return RoadSegmentDataManager.GetRoadSegmentDataFromTextAsset(textAsset);
        }

        public static RoadSegmentData GetEmpty(float length)
        {
            return new RoadSegmentData()
            {
                length = length,
                roadElementsData = new RoadElementData[0]
            };
        }

        #endregion
    }
}
