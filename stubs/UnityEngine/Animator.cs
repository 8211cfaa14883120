// Stand-in for the Unity engine API: Animator parameters (no animation is played).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // A trigger reads true through GetBool once set.
        public void SetTrigger(string name) => bools[name] = true;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }
}
