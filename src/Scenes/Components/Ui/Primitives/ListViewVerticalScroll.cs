using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// Scrolls a vertical list so that its selected element stays inside the viewport's height:
    /// the list moves only when the selection would leave the visible part.
    /// </summary>
    public class ListViewVerticalScroll<T> : MonoBehaviour
    {
        public ListView<T> ListView { get; set; }

        public Vector2 ViewPort { get; set; }

        protected virtual void LateUpdate()
        {
            if (ListView == null) return;
            var elementHeight = ListView.ElementSize.y;
            if (elementHeight <= 0) return;

            var top = ListView.SelectedIndex * elementHeight;
            var bottom = top + elementHeight;
            var scroll = ListView.ScrollOffset;
            if (top < scroll || ViewPort.y < elementHeight)
            {
                scroll = top;
            }
            else if (bottom > scroll + ViewPort.y)
            {
                scroll = bottom - ViewPort.y;
            }
            ListView.ScrollOffset = scroll;
        }
    }
}
