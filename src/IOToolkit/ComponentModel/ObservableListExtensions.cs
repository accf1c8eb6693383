/*
 * ToObservableList copies any sequence into a new ObservableList, raising no change events.
 */
using System.Collections.Generic;

namespace Assets.Scripts.IOToolkit.ComponentModel
{
    public static class ObservableListExtensions
    {
        public static ObservableList<T> ToObservableList<T>(this IEnumerable<T> items)
        {
            return new ObservableList<T>(items);
        }
    }
}
