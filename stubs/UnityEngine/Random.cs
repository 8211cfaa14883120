// Stand-in for the Unity engine API: Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // [min, max); min when they are equal; swapped when min > max.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive > maxExclusive) return generator.Next(maxExclusive + 1, minInclusive + 1);
            return generator.Next(minInclusive, maxExclusive);
        }

        // [min, max], both ends inclusive.
        public static float Range(float minInclusive, float maxInclusive)
        {
            var t = generator.Next(0, 16777217) / 16777216f;
            return minInclusive + (maxInclusive - minInclusive) * t;
        }
    }
}
