/*
 * Wraps a private Dictionary and forwards every IDictionary member to it. The mutating members are
 * the indexer set, both Adds, both Removes and Clear. Each of them notifies only after the inner
 * dictionary has changed, so a handler already sees the new Count and contents. Reads, lookups,
 * copying and enumeration raise nothing, and handlers run synchronously inside the mutating call.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel
{
    /// <summary>
    /// A dictionary that raises PropertyChanged ("Count" and "Item[]") on every change.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return _items[key]; }
            set
            {
                // Checked before the write, so overwriting an existing key raises only Item[]
                // while a new key also raises Count.
                var added = !_items.ContainsKey(key);
                _items[key] = value;
                RaiseChanged(added);
            }
        }

        public ICollection<TKey> Keys { get { return _items.Keys; } }
        public ICollection<TValue> Values { get { return _items.Values; } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public void Add(TKey key, TValue value)
        {
            // A duplicate key throws here, before RaiseChanged, so a failed Add raises no event.
            _items.Add(key, value);
            RaiseChanged(true);
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public bool Remove(TKey key)
        {
            // An absent key returns false and raises no event.
            if (!_items.Remove(key)) return false;
            RaiseChanged(true);
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when both the key and the value match the stored pair.
            if (!((ICollection<KeyValuePair<TKey, TValue>>)_items).Remove(item)) return false;
            RaiseChanged(true);
            return true;
        }

        public void Clear()
        {
            // Raises both events even when the dictionary was already empty.
            _items.Clear();
            RaiseChanged(true);
        }

        public bool ContainsKey(TKey key)
        {
            return _items.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _items.TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void RaiseChanged(bool countChanged)
        {
            // Copying the delegate first means a handler removed on another thread, between the
            // null check and the call, cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null) return;
            if (countChanged) handler(this, new PropertyChangedEventArgs("Count"));
            handler(this, new PropertyChangedEventArgs("Item[]"));
        }
    }
}
