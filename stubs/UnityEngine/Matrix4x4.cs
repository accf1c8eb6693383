// Stand-in for the Unity engine (UnityEngine.Matrix4x4): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        private readonly float[] m;

        private Matrix4x4(float[] values)
        {
            m = values;
        }

        private float this[int row, int column]
        {
            // A default Matrix4x4, whose array is null, reads as the identity in this stub, unlike
            // Unity, where a default matrix is all zeros.
            get { return m == null ? (row == column ? 1f : 0f) : m[row * 4 + column]; }
        }

        public static Matrix4x4 identity
        {
            get { return Scale(Vector3.one); }
        }

        public static Matrix4x4 Scale(Vector3 vector)
        {
            var values = new float[16];
            values[0] = vector.x;
            values[5] = vector.y;
            values[10] = vector.z;
            values[15] = 1f;
            return new Matrix4x4(values);
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var values = new float[16];
            for (var r = 0; r < 4; r++)
            {
                for (var c = 0; c < 4; c++)
                {
                    var sum = 0f;
                    for (var k = 0; k < 4; k++) sum += a[r, k] * b[k, c];
                    values[r * 4 + c] = sum;
                }
            }
            return new Matrix4x4(values);
        }
    }
}
