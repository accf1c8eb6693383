// Stand-in for the Unity engine (UnityEngine.Random): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public sealed class Random
    {
        private static System.Random generator = new System.Random(0);
        private static int mainThread = System.Environment.CurrentManagedThreadId;

        [System.ThreadStatic]
        private static System.Random otherThreadGenerator;

        // Unity's Random answers on the main thread only; a call from another thread draws from a
        // generator of that thread's own, so that it leaves the seeded sequence of the main thread as it is.
        private static System.Random Generator
        {
            get
            {
                if (System.Environment.CurrentManagedThreadId == mainThread) return generator;
                return otherThreadGenerator ?? (otherThreadGenerator = new System.Random());
            }
        }

        // Seeds the sequence of the calling thread, which becomes the main thread.
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
            mainThread = System.Environment.CurrentManagedThreadId;
        }

        public static float value
        {
            get { return (float)Generator.NextDouble(); }
        }

        // Both ends included, as Unity's float Range.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(Generator.Next(0, 16777217) / 16777216.0);
        }

        // max excluded, as Unity's int Range.
        public static int Range(int min, int max)
        {
            return max <= min ? min : Generator.Next(min, max);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                var angle = (float)(Generator.NextDouble() * 2.0 * System.Math.PI);
                var radius = (float)System.Math.Sqrt(Generator.NextDouble());
                return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
            }
        }
    }
}
