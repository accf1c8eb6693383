// Stand-in for the Unity engine (UnityEngine.UI.Image): a plain headless replacement, not the engine. Holds its sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3,
        }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private Type m_Type;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>Sizes the image's rect to its sprite's size in pixels.</summary>
        public virtual void SetNativeSize()
        {
            var rect = transform as RectTransform;
            if (sprite == null || rect == null)
                return;
            rect.sizeDelta = sprite.pixelSize;
        }
    }
}
