// Stand-in for the Unity engine's Time, WaitForSeconds and WaitForEndOfFrame: frame time advances by
// a fixed 1/30 s at each Engine.Step.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Runs from this class's start, not Unity's app start.
        /// </summary>
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();

        public static float deltaTime = 1f / 30f;
        public static float fixedDeltaTime = 1f / 30f;
        public static float time = 0f;

        public static float realtimeSinceStartup
        {
            get { return (float)s_clock.Elapsed.TotalSeconds; }
        }

        internal static void Advance()
        {
            time += deltaTime;
        }
    }

    public class WaitForSeconds
    {
        internal float m_seconds;
        internal float m_until;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
