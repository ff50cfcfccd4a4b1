// Stand-in for UnityEngine.Random (the engine is not available here): a seeded generator, seeded from the clock at
// start, as the engine seeds it differently on each run; InitState seeds it anew.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random _rng = new System.Random(System.Environment.TickCount);

        public static void InitState(int seed)
        {
            _rng = new System.Random(seed);
        }

        // 0..1, both ends included.
        public static float value { get { return _rng.Next(0, int.MaxValue) / (float)(int.MaxValue - 1); } }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min included, max excluded.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return _rng.Next(min, max);
            return _rng.Next(max + 1, min + 1);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }
    }
}
