/*
 * Abstract serializable base for element data: an id plus a 2D offset from the road segment, a z
 * rotation and a 2D scale, stored as separate floats and exposed as Vector2 properties. Scale
 * starts at 1 on both axes and the rest at zero until a design fills them.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements
{
    [Serializable]
    public abstract class RoadElementData
    {
        private int elementId;
        private float positionX;
        private float positionY;
        private float rotation;
        private float scaleX = 1f;
        private float scaleY = 1f;

        protected RoadElementData() { }

        public int ElementId
        {
            get
            {
                return elementId; 
            }
            set
            {
                elementId = value;
            }
        }

        public Vector2 Position 
        { 
            get 
            { 
                return new Vector2 (positionX, positionY); 
            } 
            set 
            { 
                positionX = value.x; 
                positionY = value.y; 
            } 
        }

        public float Rotation 
        { 
            get 
            { 
                return rotation; 
            }
            set 
            {
                rotation = value; 
            } 
        }

        public Vector2 Scale 
        { 
            get 
            { 
                return new Vector2 (scaleX, scaleY); 
            } 
            set 
            { 
                scaleX = value.x; 
                scaleY = value.y; 
            } 
        }

        /// <summary>
        /// Turns the stored offset into a world x: a segment at x 40 with positionX 3 gives 43.
        /// </summary>
        public float GetWorldPositionX (float roadSegmentPositionX)
        {
            return roadSegmentPositionX + positionX;
        }

        /// <summary>
        /// Swapping x and y before comparing sorts by descending positionX: comparing an element at
        /// x 5 with one at x 2 returns -1, so the one at 5 comes first. Both arguments must be
        /// RoadElementData.
        /// </summary>
        public class DescendingPositionComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                var data1 = y as RoadElementData;
                var data2 = x as RoadElementData;

                if (data1.positionX > data2.positionX)
                {
                    return 1;
                }
                else
                {
                    if (data1.positionX == data2.positionX)
                    {
                        return 0;
                    }
                    else 
                    {
                        return -1;
                    }
                }
            }
        }
    }
}
