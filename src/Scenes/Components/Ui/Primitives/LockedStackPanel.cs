using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// Keeps the elements where they are, the first at the reference position; only the selection
    /// moves along them, and a scroll brings it into view.
    /// </summary>
    public class LockedStackPanel : StackPanel
    {
        public override Vector3 GetOffset(int index, int selectedIndex, Vector2 elementSize)
        {
            return Step(elementSize) * index;
        }
    }
}
