using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Assets.Scripts.IOToolkit.ComponentModel.Binding
{
    /// <summary>
    /// Keeps the bindings of one owner so they can be released together.
    /// </summary>
    public class DataBindingController
    {
        private readonly List<DataBinding> _bindings = new List<DataBinding>();

        /// <summary>
        /// Calls callback with the source whenever propertyName changes on it; callNow also calls
        /// it once at once. A source that raises no change events is called only by callNow.
        /// </summary>
        public DataBinding Bind<T>(T source, string propertyName, Action<T> callback, bool callNow = false)
        {
            var binding = new DataBinding(source as INotifyPropertyChanged, propertyName, () => callback(source));
            binding.Bind();
            _bindings.Add(binding);
            if (callNow) binding.Invoke();
            return binding;
        }

        /// <summary>
        /// Calls callback on any property change of the source.
        /// </summary>
        public DataBinding Bind<T>(T source, Action<T> callback, bool callNow = false)
        {
            return Bind(source, null, callback, callNow);
        }

        public void Unbind(DataBinding binding)
        {
            if (binding == null) return;
            binding.Unbind();
            _bindings.Remove(binding);
        }

        public void UnbindAll()
        {
            foreach (var binding in _bindings)
            {
                binding.Unbind();
            }
            _bindings.Clear();
        }
    }
}
