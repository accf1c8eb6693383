using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// A row of tab headers, the children of this object; the active one is drawn full size, the
    /// others smaller.
    /// </summary>
    public class HeaderController : MonoBehaviour
    {
        private static readonly Vector3 InactiveScale = new Vector3(0.8f, 0.8f, 0.8f);

        public GameObject ActiveHeader { get; private set; }

        public void SetHeaderActive(GameObject header)
        {
            ActiveHeader = header;
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                child.localScale = child.gameObject == header ? Vector3.one : InactiveScale;
            }
        }
    }
}
