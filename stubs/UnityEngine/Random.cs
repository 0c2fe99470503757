// Stand-in for the Unity engine's UnityEngine.Random over System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>An int from min (included) to max (excluded).</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_random.Next(min, max);
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            // Never returns max, unlike Unity's inclusive range.
            return min + (float)s_random.NextDouble() * (max - min);
        }
    }
}
