// Stand-in for the Unity engine: Random, the engine's random numbers (int ranges exclude the
// upper bound, float ranges include it).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random sRandom = new System.Random();

        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            // With max below min the result lies in (max, min].
            return min < max ? min + sRandom.Next(max - min) : min - sRandom.Next(min - max);
        }

        public static float Range(float min, float max)
        {
            // 2^24 + 1 evenly spaced steps from 0 to 1, both ends included.
            return min + (float)(sRandom.Next(0x1000001) / (double)0x1000000) * (max - min);
        }
    }
}
