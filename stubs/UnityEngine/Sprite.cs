// Stand-in for the Unity engine (UnityEngine.Sprite): a plain headless replacement, not the engine.
// Art is not shipped: a sprite is a blank placeholder of 100 x 100 pixels at 100 pixels per unit.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private const float PixelsPerUnit = 100f;

        internal Vector2 pixelSize = new Vector2(100f, 100f);

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(pixelSize.x / PixelsPerUnit, pixelSize.y / PixelsPerUnit, 0f)); }
        }
    }
}
