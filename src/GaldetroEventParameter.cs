using System;
using UnityEngine;

namespace GALDETRO
{
    /// <summary>
    /// Value sent along with game events: a name (animation events) and a number (a coin's value,
    /// a distance step).
    /// </summary>
    [Serializable]
    public class GaldetroEventParameter
    {
        [SerializeField]
        private string name;

        [SerializeField]
        private float floatValue;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public float Float
        {
            get
            {
                return floatValue;
            }
            set
            {
                floatValue = value;
            }
        }
    }
}
