/*
 * Scrolls a strip of equally spaced blocks and recycles them endlessly. Blocks are kept in
 * left-to-right order and treated as a ring, with leftEndBlockId marking the leftmost one. After
 * each move, a block that has passed minLeftEndPositionX jumps to just after the rightmost block.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace GALDETRO.GamePlay.Background
{
    public class BackgroundLayerController : HorizontalRepeatedScroller
    {
        #region Private member variables

        /// <summary>
        /// Index into blocks of the current leftmost block. Blocks leftEndBlockId,
        /// leftEndBlockId+1, ... wrapping around to the start of the list run left to right.
        /// </summary>
        private int leftEndBlockId = 0;

        #endregion
        
        #region Inspecctor fields

        [SerializeField] private float scrollScale = 1.0f;
        [SerializeField] private float blockInterval = 5.0f;
        [SerializeField] private float minLeftEndPositionX = -10.0f;
        [Tooltip ("List block from left to right order"), SerializeField] private List<GameObject> blocks = new List<GameObject>();

        #endregion

        #region Public methods

        /// <summary>
        /// Moves the blocks to the left by the provided x amount.
        /// </summary>
        /// <param name="deltaX">The value used to displace blocks horizontally.</param>
        public override void Scroll(float deltaX)
        {
            // scrollScale sets the parallax speed. For example, 0.5 moves this layer half as far
            // as the deltaX passed in.
            TranslateBlocks(deltaX * scrollScale);
            UpdateLeftEndBlock();
        }

        #endregion

        #region Private methods

        void TranslateBlocks(float deltaX)
        {
            for (int i = 0 ; i < blocks.Count ; ++i)
            {
                var position = this.blocks[i].transform.localPosition;
                position.x += deltaX;
                this.blocks[i].transform.localPosition = position;
            }
        }

        /// <summary>
        /// At most one block is recycled per call, and only when moving left. A positive deltaX
        /// never wraps blocks back to the left end. The blocks list must not be empty, or indexing
        /// throws.
        /// </summary>
        void UpdateLeftEndBlock()
        {
            if (this.blocks[this.leftEndBlockId].transform.localPosition.x < minLeftEndPositionX)
            {
                PlaceLeftEndToTheRightEnd();
                this.leftEndBlockId = GetNextLeftEndBlockId();
            }
        }

        void PlaceLeftEndToTheRightEnd()
        {
            // For example, with three blocks at -10.5, -5.5 and -0.5 and an interval of 5, block 0
            // passes -10: it moves to -0.5 + 5 = 4.5, and block 1 becomes the left end.
            int rightEndBlockId = GetRightEndBlockId();

            var position = this.blocks[this.leftEndBlockId].transform.localPosition;
            position.x = this.blocks[rightEndBlockId].transform.localPosition.x + blockInterval;
            this.blocks[this.leftEndBlockId].transform.localPosition = position;
        }

        /// <summary>
        /// Gets the id of the right end block.
        /// </summary>
        /// <returns>The right end block id.</returns>
        int GetRightEndBlockId()
        {
            // The right end is the block just before the left end in ring order. For example, a
            // left end of 2 with 3 blocks gives 4, which wraps to 1.
            int id = leftEndBlockId + this.blocks.Count - 1;
            if (id >= this.blocks.Count)
            {
                id -= this.blocks.Count;
            }

            return id;
        }

        /// <summary>
        /// Advances the ring index, wrapping from the last block back to 0.
        /// </summary>
        int GetNextLeftEndBlockId()
        {
            if (this.leftEndBlockId < this.blocks.Count - 1)
            {
                return this.leftEndBlockId + 1;
            }
            return 0;
        }

        #endregion
    }
}
