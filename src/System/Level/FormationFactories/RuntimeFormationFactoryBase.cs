/*
 * Holds the state that runtime formation factories share: an injected wave controller proxy and a
 * list of spawn delays. The list starts as one 3-second entry, and subclasses replace it through
 * SetDelays before CreateRuntimeFormation builds a spawner from it.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class RuntimeFormationFactoryBase : FormationFactoryBase<FormationConfiguration>
    {
        /// <summary>
        /// The Inject attribute fills this property from outside rather than through the
        /// constructor.
        /// </summary>
        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        protected List<float> _spawnDelays;

        /// <summary>
        /// Wraps a single delay in a new one-element list, replacing the previous list.
        /// </summary>
        protected void SetDelays(float delay)
        {
            _spawnDelays = new List<float>{delay};
        }

        /// <summary>
        /// Stores the caller's list reference itself, so later edits the caller makes to that list
        /// also show up here.
        /// </summary>
        protected void SetDelays(List<float> delays)
        {
            _spawnDelays = delays;
        }

        protected abstract IFormationSpawner CreateRuntimeFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config);

        protected RuntimeFormationFactoryBase(int minLevel) : base(minLevel)
        {
            // The default is a single delay of 3.
            _spawnDelays = new List<float>{3f};
        }

        /// <summary>
        /// This field is separate from _spawnDelays, so changing it does not alter the default
        /// list.
        /// </summary>
        protected float _defaultDelay = 3f;
    }
}
