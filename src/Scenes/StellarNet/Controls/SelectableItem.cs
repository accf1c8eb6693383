using Assets.Scripts.Scenes.Components.Ui.Primitives;
using UnityEngine;

namespace Assets.Scripts.Scenes.StellarNet.Controls
{
    /// <summary>
    /// A list row that lights its Highlight object while selected.
    /// </summary>
    public abstract class SelectableItem<T> : ListViewItem<T>
    {
        public GameObject Highlight;

        protected override void Selected()
        {
            base.Selected();
            if (Highlight != null) Highlight.SetActive(true);
        }

        protected override void Deselected()
        {
            base.Deselected();
            if (Highlight != null) Highlight.SetActive(false);
        }
    }
}
