/*
 * Keeps a two-way map between spacecraft views and spacecraft models. The class itself maps view
 * to model, and Views maps model back to view. Add, both Remove overloads and Clear update both
 * sides together.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Spacecraft;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.Levels.Models
{
    public class SpacecraftMapper : Dictionary<SpacecraftView, Spacecraft>
    {
        public SpacecraftMapper()
        {
            Views = new Dictionary<Spacecraft, SpacecraftView>();
        }

        public Dictionary<Spacecraft, SpacecraftView> Views { get; private set; }
        public SpacecraftView Player { get; set; }

        /// <summary>
        /// These methods hide the base methods rather than override them, so a call made through a
        /// Dictionary-typed reference updates only the view-to-model side.
        /// </summary>
        public new void Add(SpacecraftView v, Spacecraft s)
        {
            base.Add(v, s);
            Views.Add(s, v);
        }

        public new void Remove(SpacecraftView v)
        {
            // Throws KeyNotFoundException for an unmapped view before either dictionary is
            // changed.
            var s = this[v];
            base.Remove(v);
            Views.Remove(s);
        }

        public void Remove(Spacecraft s)
        {
            var v = Views[s];
            base.Remove(v);
            Views.Remove(s);
        }

        public new void Clear()
        {
            Views.Clear();
            base.Clear();
        }
    }
}
