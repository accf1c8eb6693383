using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Scenes.Components.Ui.Primitives
{
    /// <summary>
    /// Set-up helpers for list views.
    /// </summary>
    public static class ListView
    {
        /// <summary>
        /// Elements are copies of the reference object.
        /// </summary>
        public static void ReferenceElementAsFactory<T>(this ListView<T> listView, GameObject reference)
        {
            listView.ItemCreator = _ => Object.Instantiate(reference);
        }

        /// <summary>
        /// The reference object gives the elements' position and size, and is hidden.
        /// </summary>
        public static void SetReferenceElement<T>(this ListView<T> listView, GameObject reference)
        {
            listView.ElementRef = reference;
            var rect = reference.GetComponent<RectTransform>();
            if (rect != null)
            {
                listView.ElementSize = rect.sizeDelta;
            }
            reference.SetActive(false);
        }

        /// <summary>
        /// Adds a vertical scroll whose viewport is the list object's height.
        /// </summary>
        public static TScroll AddScroll<T, TScroll>(this ListView<T> listView) where TScroll : ListViewVerticalScroll<T>
        {
            var scroll = listView.gameObject.AddComponent<TScroll>();
            scroll.ListView = listView;
            var rect = listView.GetComponent<RectTransform>();
            scroll.ViewPort = new Vector2(0f, rect != null ? rect.sizeDelta.y : 0f);
            return scroll;
        }

        /// <summary>
        /// Hands out the given objects in order, one per item, instead of creating new ones.
        /// </summary>
        public static Func<T, GameObject> CreateFromExisting<T>(IEnumerable<GameObject> objects)
        {
            var queue = new Queue<GameObject>(objects);
            return _ => queue.Dequeue();
        }
    }
}
