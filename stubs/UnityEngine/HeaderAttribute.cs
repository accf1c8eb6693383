// Stand-in for the Unity engine (UnityEngine.HeaderAttribute): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
