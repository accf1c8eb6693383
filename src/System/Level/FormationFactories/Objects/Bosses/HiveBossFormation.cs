/*
 * Builds the Hive boss fight, in which the boss is hurt only by killing larvae. Each difficulty
 * method stores a fresh HiveBossData, then GenerateBoss shuffles every injected
 * HiveAgglomerateFormationBase factory into a composite spawner that keeps spawning while the
 * boss's health is above zero. Those formations report new larvae through NewLarva, and each larva
 * is bound on Health. When a tracked larva reaches zero, the boss loses DamagePerLarvaKill and the
 * camera shakes. Crossing the next health threshold raises the stage, which changes spawn delays
 * and pushes the new data to every hive formation. LastBossData is shared by all of this, so a
 * Generate method must set it before CreateRuntimeFormation or KeepSpawningCondition run.
 */
namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    using Assets.Scripts.IOToolkit.ComponentModel.Binding;
    using Assets.Scripts.Scenes.Levels.Models.Bosses.TurretBoss;
    using Assets.Scripts.System.Behaviours;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Level.FormationFactories.Aggregators.Hive;
    using Assets.Scripts.System.Level.FormationsSpawner;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.Unity.Helpers;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    public class HiveBossFormation : RuntimeConditionalHiveBossFormationFactoryBase, IBossFormationFactory
    {
        /// <summary>
        /// Larvae whose death has not been charged to the boss yet. DecreaseTotalHealth only acts
        /// on members and removes them, so each larva costs the boss health at most once.
        /// GenerateBoss recreates the list for each fight.
        /// </summary>
        private List<Spacecraft> _larvae;

        /// <summary>
        /// Kept so IncrementStage can change the delays of the spawner that is already running.
        /// </summary>
        private RuntimeConditionalUpdatedDelaysSpawnComposite _formationSpawner;
        /// <summary>
        /// Set in Create. DecreaseTotalHealth uses it on every larva kill, so Create must have run
        /// before any larva dies.
        /// </summary>
        private IShakingBehaviour _mainCamShakingBehaviour;
        public HiveBossFormation()
            : base(3)
        {
            // Created here so RegisterLarva can bind larvae as soon as a formation raises
            // NewLarva.
            Binder = new DataBindingController();
        }

        /// <summary>
        /// Injected pool of all formation factories. CreateRuntimeFormation keeps only the
        /// HiveAgglomerateFormationBase entries.
        /// </summary>
        [Inject]
        public List<IFormationFactory> AllFormations { get; set; }

        public string BossName
        {
            get { return "TheHive"; }
        }
        public string BossId
        {
            get { return "TheHive"; }
        }

        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Sets the data that GenerateBoss, the hive formations and the health checks all read.
            LastBossData = new HiveBossData(BossDifficulty.VeryEasy, 0);

            return GenerateBoss(options, config);
        }

        /// <summary>
        /// Replaced by every Generate call. In lost mode it is replaced again inside GenerateBoss.
        /// </summary>
        public HiveBossData LastBossData { get; set; }

        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            LastBossData = new HiveBossData(BossDifficulty.Easy, 0);

            return GenerateBoss(options, config);
        }

        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            LastBossData = new HiveBossData(BossDifficulty.Medium, 0);

            return GenerateBoss(options, config);
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            LastBossData = new HiveBossData(BossDifficulty.Hard, 0);
            return GenerateBoss(options, config);
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            LastBossData = new HiveBossData(BossDifficulty.VeryHard, 0);
            return GenerateBoss(options, config);
        }

        protected DataBindingController Binder { get; private set; }
        public override IFormationSpawner Create(LevelGenerationOptions options)
        {
            // The base creation runs first. The shake behaviour and the HiveBoss scenery are
            // applied after it returns.
            var res = base.Create(options);

            _mainCamShakingBehaviour = CamShakeHelpers.GetShakingBehaviour();
            options.LevelDetails.SceneryType = Scenes.Levels.Views.SceneryType.HiveBoss;

            return res;
        }
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Auto-config is switched off before BossFormationHelpers generates the boss for this
            // factory.
            DisableAutoConfigOptions(config);


            return BossFormationHelpers.GenerateBossData(this, options, config);
        }
        private IFormationSpawner GenerateBoss(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            if (options.IsLostFormation)
            {
                // Lost mode swaps in Lost-difficulty data but keeps the health of the difficulty
                // that was just chosen.
                LastBossData = new HiveBossData(BossDifficulty.Lost, LastBossData._difficulty.Health);
            }

            // A new list means larvae from an earlier fight are no longer counted.
            _larvae = new List<Spacecraft>();
            // The cast holds because CreateRuntimeFormation returns a
            // HiveRuntimeConditionalUpdatedDelaysSpawnComposite. IncrementStage needs this type
            // for UpdateDelay.
            _formationSpawner = (RuntimeConditionalUpdatedDelaysSpawnComposite)CreateRuntimeFormation(options, config);
            return _formationSpawner;
        }
        protected override IFormationSpawner CreateRuntimeFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var formations = AllFormations.Where(f => f is HiveAgglomerateFormationBase).ToList();
            // The hive formations are shuffled, so their order changes from fight to fight.
            LastBossData._hiveFormations = formations.UniqueShuffle().ToList();

            foreach (HiveAgglomerateFormationBase formation in LastBossData._hiveFormations)
            {
                // Removing the handler before adding it keeps RegisterLarva attached once, even
                // when the same formation instance is reused in a later fight.
                formation.NewLarva -= RegisterLarva;
                formation.NewLarva += RegisterLarva;

                formation.UpdateHiveData(LastBossData);
            }

            // Formations and the delays are set on the base before _spawnDelays is passed to the
            // spawner below.
            Formations = LastBossData._hiveFormations.Cast<FormationFactoryHelpersBase>().ToList();
            SetDelays(LastBossData.SpawnDelay);

            // The lambda captures this local, so the spawn condition keeps checking this fight's
            // boss even if LastBossData is later replaced.
            var lastBoss = LastBossData;
            return new HiveRuntimeConditionalUpdatedDelaysSpawnComposite(_spawnDelays, () => lastBoss.Spacecraft.Health > 0, Formations, options, config, this, WaveControllerProxy,
                GetMockSpacecraft(), LastBossData.Spacecraft, LastBossData);
        }

        protected override bool KeepSpawningCondition()
        {
            // The same rule as the spawner's lambda, but it reads the current LastBossData.
            return LastBossData.Spacecraft.Health > 0;
        }

        private void RegisterLarva(Spacecraft larva)
        {
            _larvae.Add(larva);

            larva.BossData = LastBossData;

            // The binding is declared before Bind so the callback can capture it and later unbind
            // itself in DecreaseTotalHealth.
            DataBinding result = null;
            result = Binder.Bind(larva, nameof(larva.Health), (Spacecraft s) => DecreaseTotalHealth(s, s.Health, result), false);
        }

        private void DecreaseTotalHealth(Spacecraft spacecraft, float health, DataBinding dataBinding)
        {
            // The larva's own HiveBossData takes priority, and LastBossData is the fallback.
            var bossData = spacecraft.HiveBossData ?? LastBossData;

            // Updates that leave health above zero are ignored, and so is a larva that was already
            // removed, so repeated zero-health updates change nothing.
            if (health > 0 || !_larvae.Contains(spacecraft))
            {
                return;
            }

            _larvae.Remove(spacecraft);
            Binder.Unbind(dataBinding);

            bossData.Spacecraft.Health -= bossData.DamagePerLarvaKill;
            _mainCamShakingBehaviour.StartShake(CamShakeHelpers.Medium);

            // Example: InitialHealth 1000 and Health 600 after a kill give 60. If
            // NextHealthThreshold is 65 and CurrentStage is not past NumberOfStages, the stage
            // advances. A single kill advances at most one stage.
            var currentPercentage = 100 * bossData.Spacecraft.Health / bossData.Spacecraft.InitialHealth;
            if (bossData.CurrentStage <= bossData.NumberOfStages && currentPercentage <= bossData.NextHealthThreshold)
            {
                IncrementStage(bossData);
            }

        }

        private void IncrementStage(HiveBossData _bossData)
        {
            // The stage is raised before the delay and formation data are refreshed, so both read
            // the updated data.
            _bossData.CurrentStage++;

            _formationSpawner.UpdateDelay(_bossData.SpawnDelay);

            foreach (HiveAgglomerateFormationBase formation in _bossData._hiveFormations)
            {
                formation.UpdateHiveData(_bossData);
            }
        }

        protected override Spacecraft GetMockSpacecraft()
        {
            // The real boss spacecraft is returned, not a separate placeholder.
            return LastBossData.Spacecraft;
        }
    }
}
