// Stand-in for the Unity engine API: Animator parameters (no animation is played).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // A trigger reads true through GetBool until ResetTrigger.
        public void SetTrigger(string name) => bools[name] = true;

        public void ResetTrigger(string name) => bools[name] = false;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }
}
