/*
 * Builds on Collection<T>, whose public Add, Insert, Remove, indexer set and Clear all pass
 * through the four protected overrides. Every change therefore raises PropertyChanged after the
 * base call, AddRange and RemoveAll included. SetItem raises only Item[], since replacing an
 * element keeps Count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel
{
    /// <summary>
    /// A list that raises PropertyChanged ("Count" and "Item[]") on every change.
    /// </summary>
    public class ObservableList<T> : Collection<T>, INotifyPropertyChanged
    {
        public const string CountPropertyName = "Count";
        public const string IndexerPropertyName = "Item[]";

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableList()
        {
        }

        /// <summary>
        /// Copies items into a new List, so the source is not shared and construction raises no
        /// events.
        /// </summary>
        public ObservableList(IEnumerable<T> items) : base(new List<T>(items))
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            // Taking a snapshot first lets AddRange take this very list without an
            // enumeration-modified error; each item raises its own pair of events.
            foreach (var item in new List<T>(items))
            {
                Add(item);
            }
        }

        public void InsertOnIdx(int index, T item)
        {
            Insert(index, item);
        }

        public int RemoveAll(Predicate<T> match)
        {
            var removed = 0;
            // Walking backwards keeps unvisited indexes stable: for [a, b, a] with match a, i=2
            // and i=0 are removed and the result is 2.
            for (var i = Count - 1; i >= 0; i--)
            {
                if (!match(this[i])) continue;
                RemoveAt(i);
                removed++;
            }
            return removed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            RaiseChanged(true);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            RaiseChanged(true);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            RaiseChanged(false);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            RaiseChanged(true);
        }

        private void RaiseChanged(bool countChanged)
        {
            var handler = PropertyChanged;
            if (handler == null) return;
            if (countChanged) handler(this, new PropertyChangedEventArgs(CountPropertyName));
            handler(this, new PropertyChangedEventArgs(IndexerPropertyName));
        }
    }
}
