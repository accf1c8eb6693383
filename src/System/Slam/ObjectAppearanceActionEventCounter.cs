/*
 * Counts appearances and actions of features in two name-keyed counters. The key is either an
 * explicit string or the short name of the runtime type. It answers whether a type has been seen
 * and how many actions it had. The action counter is serialized under the JSON name Usages.
 */
using System;
using Assets.Scripts.System.Slam.Model;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Slam
{
    public class ObjectAppearanceActionEventCounter
    {
        public ObjectAppearanceActionEventCounter()
        {
            // Assigns through the setters; the lazy getters still cover null values set later, for
            // example by deserialization.
            Appearances = new EventCounter();
            Action = new EventCounter();
        }

        private EventCounter _appearances;

        public EventCounter Appearances
        {
            get { return _appearances ?? (_appearances = new EventCounter()); }
            set { _appearances = value; }
        }

        private EventCounter _usages;

        [JsonProperty(PropertyName = "Usages")]
        public EventCounter Action
        {
            get { return _usages ?? (_usages = new EventCounter()); }
            set { _usages = value; }
        }

        /// <summary>
        /// Keys on GetType().Name without the namespace, so different types with the same short
        /// name share one count.
        /// </summary>
        public void DeclareAppearance(params object[] features)
        {
            foreach (var feature in features)
            {
                Appearances.Increment(feature.GetType().Name);
            }
        }

        public void DeclareExplicitAppearance(params string[] features)
        {
            foreach (var feature in features)
            {
                Appearances.Increment(feature);
            }
        }

        public void DeclareAction(object feature)
        {
            Action.Increment(feature.GetType().Name);
        }

        public void DeclareExplicitAction(string action)
        {
            Action.Increment(action);
        }

        public bool HasBeenSeen(object feature)
        {
            return Appearances.ContainsKey(feature.GetType().Name);
        }

        /// <summary>
        /// Returns 0 for a type that was never counted, rather than throwing.
        /// </summary>
        public int GetActions(object feature)
        {
            var featureName = feature.GetType().Name;
            return !Action.ContainsKey(featureName) ? 0 : Action[featureName];
        }
    }
}
