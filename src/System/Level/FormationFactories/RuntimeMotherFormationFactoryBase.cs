/*
 * Builds runtime spawners that run while mother formations are alive. Subclasses fill the Mothers
 * and Spawners lists, and CreateRuntimeFormation hands both to a
 * RuntimeWhileMotherAliveSpawnComposite before replacing them with empty lists.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class RuntimeMotherFormationFactoryBase : RuntimeFormationFactoryBase
    {
        protected RuntimeMotherFormationFactoryBase(int minLevel) : base(minLevel)
        {
            Mothers = new List<IFormationSpawner>();
            Spawners = new List<FormationFactoryHelpersBase>();
        }

        public List<IFormationSpawner> Mothers { get; set; }
        public List<FormationFactoryHelpersBase> Spawners { get;set;}

        protected override IFormationSpawner CreateRuntimeFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The composite receives the current list objects together with the delays.
            var spawner = new RuntimeWhileMotherAliveSpawnComposite(_spawnDelays, Mothers, Spawners, options, config, this, WaveControllerProxy);

            // New lists replace the old ones, so the next call starts empty and later additions
            // never reach the composite already built.
            Mothers = new List<IFormationSpawner>();
            Spawners = new List<FormationFactoryHelpersBase>();

            return spawner;
        }
    }
}
