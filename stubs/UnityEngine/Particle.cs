// Stand-in for the Unity engine (UnityEngine.Particle, legacy particles): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public struct Particle
    {
        public Vector3 position { get; set; }
        public Color color { get; set; }
        public float energy { get; set; }
    }
}
