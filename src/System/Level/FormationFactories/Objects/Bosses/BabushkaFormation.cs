/*
 * Builds the Babushka boss for a chosen difficulty and wraps it in a spawner. Each Generate*
 * method stores a fresh BabushkaBossData and the lost-form flag in fields, then calls
 * GenerateBoss, which reads both. GenerateBoss asks the boss data for its babushkas and, stage by
 * stage, gives the babushkas of that stage a list of weapon module states built by
 * SetWeaponsForStage. It then links every babushka and the boss data to the shared spacecraft,
 * copies the lost-form flag onto each babushka and returns a BabushkaSpawner. No method here reads
 * the config argument.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class BabushkaFormation : IBossFormationFactory
    {
        /// <summary>
        /// Set by every Generate* method before GenerateBoss runs, and copied onto each babushka's
        /// IsLostSpacecraft.
        /// </summary>
        private bool _lostForm;
        /// <summary>
        /// Boss data from the most recent Generate* call. GenerateBoss and SetWeaponsForStage both
        /// read it, so another Generate* call on the same instance replaces what they see.
        /// </summary>
        private BabushkaBossData _bossData;
        [Inject]
        public WeaponController WeaponController { get; set; }
        public int MinLevel { get; } = 6;
        /// <summary>
        /// The five tiers differ only in the BossDifficulty passed to BabushkaBossData. The
        /// lost-form flag goes both into the data and into _lostForm.
        /// </summary>
        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            _bossData = new BabushkaBossData(BossDifficulty.VeryEasy, options.IsLostFormation);
            _lostForm = options.IsLostFormation;
            return GenerateBoss();
        }

        /// <summary>
        /// Name and id return the same constant from BabushkaBossData.
        /// </summary>
        public string BossName => BabushkaBossData.BossName;
        public string BossId => BabushkaBossData.BossName;

        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            _bossData = new BabushkaBossData(BossDifficulty.Easy, options.IsLostFormation);
            _lostForm = options.IsLostFormation;
            return GenerateBoss();
        }
        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            _bossData = new BabushkaBossData(BossDifficulty.Medium, options.IsLostFormation);
            _lostForm = options.IsLostFormation;
            return GenerateBoss();
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            _bossData = new BabushkaBossData(BossDifficulty.Hard, options.IsLostFormation);
            _lostForm = options.IsLostFormation;
            return GenerateBoss();
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            _bossData = new BabushkaBossData(BossDifficulty.VeryHard, options.IsLostFormation);
            _lostForm = options.IsLostFormation;
            return GenerateBoss();
        }

        /// <summary>
        /// Forwards to GenerateBossData with this factory and a null auto-config. The Generate*
        /// methods here never touch config, so a null config is never dereferenced on this path.
        /// </summary>
        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            return this.GenerateBossData(options, null);
        }

        private IFormationSpawner GenerateBoss()
        {
            // The returned stages are kept for the spawner, while weapons are fitted through
            // AllBabushkas. This call runs before the stage loop, which reads AllBabushkas.
            var originStages = _bossData.GenerateBabushkas();
            // Stage i selects the babushkas whose CurrentStage equals i. For example, with
            // NumberOfStages 5, stages 0 to 4 each get one SetWeaponsForStage call. A babushka
            // whose stage lies outside 0 to NumberOfStages-1 gets no modules here. ToList fixes
            // the filtered set before it is passed on.
            for (var i = 0; i < _bossData.NumberOfStages; i++)
            {
                SetWeaponsForStage(i, _bossData.AllBabushkas.Where(b => b.CurrentStage == i).ToList());
            }
            // Spacecraft is read only after SetMockSpacecraft has received the full list. Every
            // babushka then points at that one spacecraft as MainBabushka.
            _bossData.SetMockSpacecraft(_bossData.AllBabushkas);
            foreach (var babushka in _bossData.AllBabushkas)
            {
                babushka.MainBabushka = _bossData.Spacecraft;
            }
            // Back-reference so the spacecraft holds the same boss data object the babushkas were
            // built from.
            _bossData.Spacecraft.BossData = _bossData;
            for (var i = 0; i < _bossData.AllBabushkas.Count; i++)
            {
                _bossData.AllBabushkas[i].IsLostSpacecraft = _lostForm;
            }
            // The spawner receives the origin stages, the shared spacecraft and every babushka.
            return new BabushkaSpawner(originStages, _bossData.Spacecraft, _bossData.AllBabushkas);
        }

        /// <summary>
        /// For each babushka of one stage, builds a fresh list of weapon module states. Each state
        /// gets its own Loadout built around a weapon from WeaponController, its slots from the
        /// boss data, and the stage's idle duration. A stage number without a case leaves
        /// WeaponModuleActiveStates as it was.
        /// </summary>
        private void SetWeaponsForStage(int stage, ICollection<Babushka> babushkas)
        {
            // Fetched once, so every module of every babushka in this stage shares the same idle
            // duration.
            var idleDuration = _bossData.GetIdleDuration(stage);
            switch (stage)
            {
                //SICKLE
                case 0:
                    // Stage 0 pairs a ranged sickle module with a laser module, each with a second
                    // Loadout argument of 1. A new list and new Loadouts are made for each
                    // babushka, so no list or Loadout is shared between babushkas.
                    foreach (var babushka in babushkas)
                    {
                        babushka.WeaponModuleActiveStates = new List<BabushkaWeaponsModuleState>
                        {
                            new BabushkaSickleStage0WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage0Ranged), 1),
                                slots: _bossData.Stage0RangedSlots,
                                idleDuration: idleDuration),
                            //LASER
                            new BabushkaLaserStage0WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage0Laser), 1),
                                slots: _bossData.Stage0LaserSlots,
                                idleDuration: idleDuration)
                        };
                    }
                    break;
                //LASER
                case 1:
                    // Stage 1 puts the laser module first and gives its Loadout a second argument
                    // of 2, against 1 for the sickle.
                    foreach (var babushka in babushkas)
                    {
                        babushka.WeaponModuleActiveStates = new List<BabushkaWeaponsModuleState>
                        {
                            new BabushkaLaserStage1WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage1Laser), 2),
                                slots: _bossData.Stage1LaserSlots,
                                idleDuration: idleDuration),
                            //SICKLE
                            new BabushkaSickleStage1WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage1Ranged), 1),
                                slots: _bossData.Stage1RangedSlots,
                                idleDuration: idleDuration)
                        };
                    }
                    break;
                //HAMMER
                case 2:
                    // Stage 2 has three modules. The hammer's Loadout takes Stage2BurstCount and
                    // its slots come from GetBurstSlotsStage2. The laser is built from the
                    // Stage1Laser weapon on Stage2LaserSlots.
                    foreach (var babushka in babushkas)
                    {
                        babushka.WeaponModuleActiveStates = new List<BabushkaWeaponsModuleState>
                        {
                            new BabushkaHammerStage2WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage2Burst), _bossData.Stage2BurstCount),
                                slots: _bossData.GetBurstSlotsStage2(),
                                idleDuration: idleDuration),
                            //SICKLE
                            new BabushkaSickleStage2WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage2Ranged), 1),
                                slots: _bossData.Stage2RangedSlots,
                                idleDuration: idleDuration),
                            //LASER
                            new BabushkaLaserStage2WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage1Laser), 1),
                                slots: _bossData.Stage2LaserSlots,
                                idleDuration: idleDuration)
                        };
                    }
                    break;
                //LASER
                case 3:
                    // Stage 3 pairs a laser with a hammer. The laser is again built from
                    // Stage1Laser, but on Stage3LaserSlots; the hammer uses Stage3Burst with
                    // Stage3BurstCount.
                    foreach (var babushka in babushkas)
                    {
                        babushka.WeaponModuleActiveStates = new List<BabushkaWeaponsModuleState>
                        {
                            //LASER
                            new BabushkaLaserStage3WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage1Laser), 1),
                                slots: _bossData.Stage3LaserSlots,
                                idleDuration: idleDuration),
                            //HAMMER
                            new BabushkaHammerStage3WeaponsModuleState(
                                loadout: new Loadout(WeaponController.GetNewWeapon(_bossData.Stage3Burst), _bossData.Stage3BurstCount),
                                slots: _bossData.GetBurstSlotsStage3(),
                                idleDuration: idleDuration)
                        };
                    }
                    break;
                //ADDS
                case 4:
                    // Stage 4 gives each babushka a single mock module with an empty Loadout and
                    // empty Slots, so WeaponController is not asked for any weapon in this stage.
                    foreach (var babushka in babushkas)
                    {
                        babushka.WeaponModuleActiveStates = new List<BabushkaWeaponsModuleState>
                        {
                            new BabushkaMockWeaponsModuleState(new Loadout(), new Slots(), idleduration: idleDuration)
                        };
                    }
                    break;
            }
        }
    }
}
