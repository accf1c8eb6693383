using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// The newly selected element of a list view: its index, its item and its object.
    /// </summary>
    public class SelectionChangedEventArgs<T> : EventArgs
    {
        public SelectionChangedEventArgs(int index, T item, GameObject obj)
        {
            Index = index;
            Item = item;
            Object = obj;
        }

        public int Index { get; private set; }

        public T Item { get; private set; }

        public GameObject Object { get; private set; }
    }
}
