/*
 * Base for modules that hold a list of models to spawn. Multiplier sets how many copies of each
 * model a subclass spawns.
 */
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.System.Modules
{
    public abstract class SpawningModuleBase<T> : ViewBase
    {
        public abstract void Spawn();
        public List<T> ModelList = new List<T>();
        public int Multiplier = 1;
    }
}
