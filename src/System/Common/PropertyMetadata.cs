/*
 * Tracks the numeric range of named properties, both per key and across all keys. Each key holds a
 * list of PropertyMetadataValue, and adding that list also folds each entry's range into one
 * shared entry per property name. Callers look up one key's range with GetPropertyMetadata or the
 * combined range with GetOverallMetadata.
 */
namespace Assets.Scripts.System.Common {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using UnityEngine;

    /// <summary>
    /// Holds the running minimum, maximum and smallest nonzero value seen for one property, along
    /// with an Extractor delegate that is stored but never called here.
    /// </summary>
    public class PropertyMetadataValue {
        public Func<object, float> Extractor { get; set; }
        public string Name { get; set; }
        public float Min { get; set; }
        public float Max { get; set; }
        public float RelativeMin { get; set; }
        public float Difference {
            get {
                return this.Max - this.Min;
            }
        }

        /// <summary>
        /// Max and RelativeMin start at opposite extremes, so the first Update replaces both. Min
        /// keeps its default.
        /// </summary>
        public PropertyMetadataValue() {
            this.Max = Int32.MinValue;
            this.RelativeMin = Int32.MaxValue;
        }

        /// <summary>
        /// RelativeMin skips zeros. For example, after Update(0), Update(3) and Update(5),
        /// RelativeMin is 3 and Max is 5.
        /// </summary>
        public void Update(float value) {
            this.Min = Mathf.Min(value, this.Min);

            if(value != 0) {
                this.RelativeMin = Mathf.Min(value, this.RelativeMin);
            }

            this.Max = Mathf.Max(value, this.Max);
        }
    }

    public class PropertyMetadata : ListDictionary<string, PropertyMetadataValue> {
        private readonly Dictionary<string, PropertyMetadataValue> _globalPropsList = new Dictionary<string, PropertyMetadataValue>();

        public IEnumerable<PropertyMetadataValue> Properties {
            get {
                return this._globalPropsList.Values;
            }
        }

        public void Add(string key, params PropertyMetadataValue[] value) {
            this.Add(key, value.AsEnumerable());
        }

        /// <summary>
        /// A name's shared entry takes its Extractor from the first value added under that name.
        /// Later values with the same name only widen its range.
        /// </summary>
        public void Add(string key, IEnumerable<PropertyMetadataValue> value) {
            base.Add(key, value);
            foreach(var prop in value) {
                var name = prop.Name;
                if(!this._globalPropsList.ContainsKey(name)) {
                    this._globalPropsList.Add(name,
                        new PropertyMetadataValue {
                            Name = name,
                            Extractor = prop.Extractor
                        });
                }

                // Folding in Max, RelativeMin and Min widens the overall range to cover every key
                // added; an untouched RelativeMin of Int32.MaxValue is skipped.
                this._globalPropsList[name].Update(prop.Max);
                if(prop.RelativeMin != Int32.MaxValue) {
                    this._globalPropsList[name].Update(prop.RelativeMin);
                }
                this._globalPropsList[name].Update(prop.Min);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException from First when the key's list has no value with that
        /// name.
        /// </summary>
        public PropertyMetadataValue GetPropertyMetadata(string key, string propName) {
            return base[key].First(k => k.Name == propName);
        }

        /// <summary>
        /// Throws KeyNotFoundException if no key was ever added with a property of that name.
        /// </summary>
        public PropertyMetadataValue GetOverallMetadata(string propName) {
            return this._globalPropsList[propName];
        }
    }
}
