/*
 * Picks one of the inspector-assigned firing transforms at random on every call, returning either
 * its world position or the transform itself.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.GamePlay.Powerup
{
    public class FiringPositionProvider:MonoBehaviour
    {
        [SerializeField]
        List<Transform>  firingPositions = new List<Transform>();
        public Vector3 GetFiringPosition()
        {
            // Integer Random.Range excludes the upper bound, so index spans 0..Count-1; the list
            // needs at least one entry or the indexer throws.
            int index = Random.Range (0, firingPositions.Count);
            return firingPositions [index].position;
        }
        public Transform GetFiringTransform()
        {
            int index = Random.Range (0, firingPositions.Count);
            return firingPositions [index];
        }

    }
}
