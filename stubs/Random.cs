// Stand-in for UnityEngine.Random: integer ranges, max excluded; min when max is not above min.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return max > min ? _random.Next(min, max) : min;
        }
    }
}
