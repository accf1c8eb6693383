// Stand-in for the Unity engine (UnityEngine.Renderer): a plain headless replacement, not the engine.
// Nothing is drawn; the renderer keeps its settings, and its bounds are those of what it shows, in world space.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        [SerializeField] private string m_SortingLayerName = "Default";
        [SerializeField] private int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // The renderer's own material; a blank one once asked for, when the (unwritten) prefab data set none.
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material { name = "Default-Material" }); }
            set { m_Material = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public Bounds bounds
        {
            get
            {
                var local = LocalBounds;
                var scale = transform.lossyScale;
                var size = Vector3.Scale(local.size, new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
                return new Bounds(transform.position + Vector3.Scale(local.center, scale), size);
            }
        }

        /// <summary>The bounds of what is shown, in the renderer's own space.</summary>
        internal virtual Bounds LocalBounds
        {
            get { return new Bounds(Vector3.zero, Vector3.zero); }
        }
    }
}
