using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// A pager: one page per item, only the selected page shown.
    /// </summary>
    public class MenuListView : ListView<bool>
    {
        protected override void OnElementSelectionChanged(GameObject element, bool selected)
        {
            element.SetActive(selected);
        }
    }
}
