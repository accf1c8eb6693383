using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// Lines a list's elements up one element size apart and slides them so that the selected
    /// element stands at the reference position; a pager moves one whole page per step.
    /// Vertical lists run downwards, horizontal ones to the right.
    /// </summary>
    public class StackPanel
    {
        public ListViewOrientation Orientation { get; set; }

        /// <summary>
        /// Offset of element <paramref name="index"/> from the reference position.
        /// </summary>
        public virtual Vector3 GetOffset(int index, int selectedIndex, Vector2 elementSize)
        {
            return Step(elementSize) * (index - selectedIndex);
        }

        protected Vector3 Step(Vector2 elementSize)
        {
            return Orientation == ListViewOrientation.Horizontal
                ? new Vector3(elementSize.x, 0f, 0f)
                : new Vector3(0f, -elementSize.y, 0f);
        }
    }
}
