/*
 * Defines the base for formation factories and the switches that steer how ships are tuned. Create
 * runs in a fixed order: the subclass builds the spawner, and every ship is balanced with one
 * shared options object. Carriers are then linked back to this factory with those same options and
 * the level options. Last, a hook lets subclasses act on the finished ships.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public sealed class FormationAutoConfigOptions
    {
        /// <summary>
        /// Every switch starts on except SetWeaponsOnChildren, which keeps the bool default of
        /// false.
        /// </summary>
        public FormationAutoConfigOptions()
        {
            SetWeapons = true;
            SetHealth = true;
            SetEnemyFiringConfiguration = true;
            ReplaceEnemyFiringConfiguration = true;
        }

        public bool SetEnemyFiringConfiguration { get; set; }

        public bool SetHealth { get; set; }

        public bool SetWeapons { get; set; }

        public bool ReplaceEnemyFiringConfiguration { get; set; }

        public bool SetWeaponsOnChildren { get; set; }
    }

    public abstract class FormationFactoryBase<T> : FormationFactoryHelpersBase
        where  T : FormationConfiguration
    {
        /// <summary>
        /// These are spacing constants for subclasses that place ships apart, such as the 1.5 step
        /// in DiamondClassicFormation.
        /// </summary>
        protected const float Xoffset = 1.5f;
        protected const float Yoffset = 1f;

        protected FormationFactoryBase(int minLevel)
        {
            MinLevel = minLevel;
        }

        public T Configuration
        {
            // The cast is soft: if the stored configuration is not a T, this returns null instead
            // of throwing.
            get { return FormationConfiguration as T; }
            set { FormationConfiguration = value; }
        }

        public override IFormationSpawner Create(LevelGenerationOptions options)
        {
            var config = new FormationAutoConfigOptions();
            var formationSpawner = CreateFormation(options, config);
            var spacecrafts = formationSpawner.GetSpacecrafts();
            foreach (var spacecraft in spacecrafts)
            {
                Balance(options, spacecraft, config);
            }
            // Carriers are wired only after every ship is balanced, and they get the same options
            // object that Balance received.
            ConfigureCarriers(spacecrafts, config, options);
            OnFormationReady(spacecrafts);
            return formationSpawner;
        }

        private void ConfigureCarriers(
            ICollection<Spacecraft> spacecrafts,
            FormationAutoConfigOptions config,
            LevelGenerationOptions options)
        {
            // Ships without an enemy configuration, or without a carrier section, are skipped.
            var carriers = spacecrafts.Where(s => s.EnemyConfiguration != null
                && s.EnemyConfiguration.Carrier != null);
            foreach (var spacecraft in carriers)
            {
                var carrier = spacecraft.EnemyConfiguration.Carrier;
                carrier.Formation = this;
                carrier.FormationAutoConfigOptions = config;
                carrier.GenOptions = options;
            }
        }

        protected virtual void OnFormationReady(IEnumerable<Spacecraft> spacecrafts)
        {
        }
    }
}
