/*
 * Copies a sorting layer name and order onto the assigned Renderer once, at Start.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class SetSortingLayerOnStartBehaviour : MonoBehaviour
    {
        public Renderer Renderer;
        public string SortingLayerName;
        public int SortingOrder;

        private void Start()
        {
            Renderer.sortingLayerName = SortingLayerName;
            Renderer.sortingOrder = SortingOrder;
        }
    }
}
