// Stand-in for the Unity engine (UnityEngine.Physics2D): plain 2D physics by bounds, headless.
namespace UnityEngine
{
    public class Physics2D
    {
        internal static void Simulate(float step)
        {
        }

        internal static void Reset()
        {
        }
    }
}
