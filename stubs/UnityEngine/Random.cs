// Stand-in for the Unity engine (UnityEngine.Random): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class Random
    {
        // The player's (main) thread, the one that seeds, has the seeded sequence; another thread (the
        // game's pool work) draws from its own, so it never shifts the main thread's numbers.
        private static System.Random main = new System.Random(0);
        private static int mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
        [System.ThreadStatic] private static System.Random other;

        private static System.Random generator
        {
            get { return System.Threading.Thread.CurrentThread.ManagedThreadId == mainThread ? main : other ?? (other = new System.Random(0)); }
        }

        public static void InitState(int seed)
        {
            main = new System.Random(seed);
            mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }

        // Both ends included, as Unity's float Range.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(generator.Next(0, 16777217) / 16777216.0);
        }

        // max excluded, as Unity's int Range.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                var angle = (float)(generator.NextDouble() * 2.0 * System.Math.PI);
                var radius = (float)System.Math.Sqrt(generator.NextDouble());
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }
    }
}
