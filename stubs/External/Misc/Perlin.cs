// Stands in for the Perlin noise script the game keeps under Assets/External/Misc (outside code):
// three-dimensional gradient noise, written from its one caller's use (new Perlin(), Noise(x, y, z)).
using System;

namespace Assets.External.Misc
{
    /// <summary>
    /// Smooth gradient (Perlin) noise in three dimensions. Noise is 0 at every integer lattice
    /// point and lies within about -1..1 elsewhere; the same input always gives the same value.
    /// </summary>
    public class Perlin
    {
        private readonly int[] _permutation = new int[512];

        public Perlin() : this(0)
        {
        }

        public Perlin(int seed)
        {
            var values = new int[256];
            for (var i = 0; i < values.Length; i++) values[i] = i;

            var random = new Random(seed);
            for (var i = values.Length - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                var swap = values[i];
                values[i] = values[j];
                values[j] = swap;
            }

            for (var i = 0; i < _permutation.Length; i++) _permutation[i] = values[i & 255];
        }

        public float Noise(float x, float y, float z)
        {
            var xi = (int)Math.Floor(x) & 255;
            var yi = (int)Math.Floor(y) & 255;
            var zi = (int)Math.Floor(z) & 255;

            x -= (float)Math.Floor(x);
            y -= (float)Math.Floor(y);
            z -= (float)Math.Floor(z);

            var u = Fade(x);
            var v = Fade(y);
            var w = Fade(z);

            var p = _permutation;
            var a = p[xi] + yi;
            var aa = p[a] + zi;
            var ab = p[a + 1] + zi;
            var b = p[xi + 1] + yi;
            var ba = p[b] + zi;
            var bb = p[b + 1] + zi;

            return Lerp(w,
                Lerp(v,
                    Lerp(u, Gradient(p[aa], x, y, z), Gradient(p[ba], x - 1, y, z)),
                    Lerp(u, Gradient(p[ab], x, y - 1, z), Gradient(p[bb], x - 1, y - 1, z))),
                Lerp(v,
                    Lerp(u, Gradient(p[aa + 1], x, y, z - 1), Gradient(p[ba + 1], x - 1, y, z - 1)),
                    Lerp(u, Gradient(p[ab + 1], x, y - 1, z - 1), Gradient(p[bb + 1], x - 1, y - 1, z - 1))));
        }

        private static float Fade(float t)
        {
            return t * t * t * (t * (t * 6 - 15) + 10);
        }

        private static float Lerp(float t, float a, float b)
        {
            return a + t * (b - a);
        }

        /// <summary>
        /// Dot product of the offset with one of twelve edge directions of a cube, picked by the
        /// hash.
        /// </summary>
        private static float Gradient(int hash, float x, float y, float z)
        {
            switch (hash % 12)
            {
                case 0: return x + y;
                case 1: return -x + y;
                case 2: return x - y;
                case 3: return -x - y;
                case 4: return x + z;
                case 5: return -x + z;
                case 6: return x - z;
                case 7: return -x - z;
                case 8: return y + z;
                case 9: return -y + z;
                case 10: return y - z;
                default: return -y - z;
            }
        }
    }
}
