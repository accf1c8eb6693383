using System;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// A formation whose ships all get the same kind of path; subclasses only say where each path
    /// starts.
    /// </summary>
    public abstract class PathAwareFormationBase<T> : FormationFactoryBase<T>
        where T : FormationConfiguration
    {
        protected PathAwareFormationBase(int minLevel, Func<Vector2, Path> pathFactory) : base(minLevel)
        {
            ConfiguredPathFactory = pathFactory;
        }

        protected Func<Vector2, Path> ConfiguredPathFactory { get; private set; }

        protected Path GetPathing(Vector2 startPoint)
        {
            return ConfiguredPathFactory(startPoint);
        }
    }
}
