/*
 * Holds the per-fight setup of the Hober Mallow boss. It picks one difficulty table from the
 * BossDifficulty passed in, builds the boss Spacecraft from that table's health, lays out the wing
 * weapon slots and exposes the current stage's firing values. Setting CurrentStage copies the
 * matching index of each difficulty array into the flat properties that the state classes read, so
 * the stage index is the one value the fight advances. The Loadout fields are public and are not
 * assigned here; the spawner states read them together with the spawner slots and
 * HorizontalClusterAngles when they configure weapon modules.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using UnityEngine;
    using Unity.Helpers;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Pathing;
    using Assets.Scripts.System.Helpers;
    using System;

    public class HoberMallowBossData : BossData
    {
        /// <summary>
        /// Difficulty tables are parallel arrays indexed by stage: index i of every array describes
        /// stage i. Each array in a table must therefore be as long as HealthStages, whose length
        /// sets NumberOfStages.
        /// </summary>
        private class HoberMallowVeryEasy : IHoberMallowDifficulty
        {
            public HoberMallowVeryEasy()
            {
                // A FireSpawners value of 0 makes the firing states that check it go straight to
                // idle instead of a spawner volley; a value of 1 configures one of the two spawner
                // patterns.
                FireSpawners = new[] { 0, 1, 1, 1 };
                TimeFiring = new[] { 2.5f, 2.5f, 2.2f, 2f };
                IntervalBetweenFirings = new[] { 2f, 1.8f, 1.7f, 1.2f };
                // HoberMallowIdle reads this per stage: 1 chooses a single-group firing state and
                // 2 a double-group one.
                SimultaneousFiringStage = new[] { 1, 1, 2, 2 };
                // Thresholds descend to 0 in every table, so the last stage's NextHealthThreshold
                // is 0.
                HealthStages = new[] { 40, 32, 15, 0 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            /// <summary>
            /// Total boss health, passed to Spacecraft.Health in SetSpacecraft.
            /// </summary>
            public int Health => 3_000;
        }

        private class HoberMallowEasy : IHoberMallowDifficulty
        {
            public HoberMallowEasy()
            {
                FireSpawners = new[] { 0, 1, 1, 1 };
                TimeFiring = new[] { 2.5f, 2.5f, 2.2f, 2f };
                IntervalBetweenFirings = new[] { 2f, 1.8f, 1.7f, 1.2f };
                SimultaneousFiringStage = new[] { 1, 1, 2, 2 };
                HealthStages = new[] { 80, 65, 30, 0 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            public int Health => 5_000;
        }

        private class HoberMallowMedium : IHoberMallowDifficulty
        {
            public HoberMallowMedium()
            {
                HealthStages = new[] { 80, 70, 40, 0 };
                SimultaneousFiringStage = new[] { 1, 1, 2, 2 };
                IntervalBetweenFirings = new[] { 2f, 1.5f, 1.25f, 1f };
                TimeFiring = new[] { 2.25f, 2f, 2f, 1.75f };
                FireSpawners = new[] { 0, 1, 1, 1 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            public int Health => 10_000;
        }

        private class HoberMallowHard : IHoberMallowDifficulty
        {
            public HoberMallowHard()
            {
                // From Hard upward FireSpawners is 1 from the first stage, so the side and
                // center-side firing states can be followed by spawner volleys throughout the
                // fight.
                FireSpawners = new[] { 1, 1, 1, 1 };
                TimeFiring = new[] { 2f, 1.75f, 1.5f, 1.3f };
                IntervalBetweenFirings = new[] { 1.7f, 1.3f, 1f, 0.75f };
                SimultaneousFiringStage = new[] { 1, 1, 2, 2 };
                HealthStages = new[] { 90, 75, 40, 0 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            public int Health => 15_000;
        }

        private class HoberMallowVeryHard : IHoberMallowDifficulty
        {
            public HoberMallowVeryHard()
            {
                FireSpawners = new[] { 1, 1, 1, 1 };
                TimeFiring = new[] { 1.8f, 1.4f, 1.2f, 0.8f };
                IntervalBetweenFirings = new[] { 1.5f, 1.2f, 0.75f, 0.6f };
                // Very hard switches to double-group firing from stage 1 instead of stage 2.
                SimultaneousFiringStage = new[] { 1, 2, 2, 2 };
                HealthStages = new[] { 95, 85, 50, 0 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            public int Health => 20_000;
        }

        /// <summary>
        /// The only table whose health comes from outside: the hp argument of HoberMallowBossData
        /// is passed through unchanged, so its default of -1 reaches Health unless the caller
        /// supplies a value.
        /// </summary>
        private class HoberMallowLostDiff : IHoberMallowDifficulty
        {
            private readonly int _health;

            public HoberMallowLostDiff(int health)
            {
                _health = health;
                FireSpawners = new[] { 1, 1, 1, 1 };
                TimeFiring = new[] { 1.8f, 1.4f, 1.2f, 0.8f };
                IntervalBetweenFirings = new[] { 1.5f, 1.2f, 0.75f, 0.6f };
                // Double-group firing in every stage.
                SimultaneousFiringStage = new[] { 2, 2, 2, 2 };
                HealthStages = new[] { 95, 85, 50, 0 };
            }

            public int[] HealthStages { get; private set; }
            public int[] SimultaneousFiringStage { get; set; }
            public float[] IntervalBetweenFirings { get; private set; }
            public float[] TimeFiring { get; private set; }
            public int[] FireSpawners { get; private set; }
            public int Health => _health;
        }

        public enum HoberMallowDifficulty
        {
            Easy,
            Medium,
            Hard,
        }

        /// <summary>
        /// Contract that each difficulty table fulfils; after SetDifficulty, HoberMallowBossData
        /// reads stage values only through this interface.
        /// </summary>
        public interface IHoberMallowDifficulty
        {
            int[] HealthStages { get; }
            int[] SimultaneousFiringStage { get; set; }
            float[] IntervalBetweenFirings { get; }
            float[] TimeFiring { get; }
            int[] FireSpawners { get; }

            int Health { get; }
        }
        
        /// <summary>
        /// Each weapon name is paired with a Loadout field; this class assigns none of the Loadout
        /// fields.
        /// </summary>
        public string LeftLoadoutWeapon = "Asimov";
        public Loadout LeftLoadout;
        public Slots LeftSlots;
        /// <summary>
        /// SetWingSlots generates LeftSlots from this arc: angles 0 to 160 at radius .76 around a
        /// centre left of the origin. RightSlotsArch uses the negated centre x and the negated
        /// angle range.
        /// </summary>
        public Arch LeftSlotsArch = new Arch
        {
            AnglesInterval = new Interval { Start = 0, End = 160 },
            Radius = .76f,
            Center = new Vector2(-.811f, .54f)
        };

        public string CenterLoadoutWeapon = "Asimov";
        public Loadout CenterLoadout;
        /// <summary>
        /// Seven fixed centre slots, symmetric about x = 0, with the highest at the middle, (0,
        /// .85).
        /// </summary>
        public Slots CenterSlots = new Slots
        {
            new Slot {X = .6f, Y = .545f},
            new Slot {X = .4f, Y = .65f},
            new Slot {X = .2f, Y = .8f},
            new Slot {X = .0f, Y = .85f},
            new Slot {X = -.2f, Y = .8f},
            new Slot {X = -.4f, Y = .65f},
            new Slot {X = -.6f, Y = .545f}
        };

        public string RightLoadoutWeapon = "Asimov";
        public Loadout RightLoadout;
        public Slots RightSlots;
        public Arch RightSlotsArch = new Arch
        {
            AnglesInterval = new Interval {Start = 0, End = -160},
            Radius = .76f,
            Center = new Vector2(.811f, .54f)
        };

        /// <summary>
        /// Each spawner side has three radial and three horizontal loadouts. The three horizontal
        /// weapon names are identical, so only the rotation the spawner states apply from
        /// HorizontalClusterAngles separates those clusters.
        /// </summary>
        public string LeftRadialCloseSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Close";
        public Loadout LeftRadialCloseSpawnerLoadout;

        public string LeftRadialMiddleSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Middle";
        public Loadout LeftRadialMiddleSpawnerLoadout;

        public string LeftRadialFarSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Far";
        public Loadout LeftRadialFarSpawnerLoadout;

        public string LeftHorizontalTopSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout LeftHorizontalTopSpawnerLoadout;

        public string LeftHorizontalMiddleSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout LeftHorizontalMiddleSpawnerLoadout;

        public string LeftHorizontalBottomSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout LeftHorizontalBottomSpawnerLoadout;

        /// <summary>
        /// One firing point per side; the spawner states configure every loadout of that side onto
        /// this same slot list.
        /// </summary>
        public Slots LeftSpawnerSlots = new Slots
        {
            new Slot {X= -1.45f, Y = 1f}
        };

        public string RightRadialCloseSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Close";
        public Loadout RightRadialCloseSpawnerLoadout;

        public string RightRadialMiddleSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Middle";
        public Loadout RightRadialMiddleSpawnerLoadout;

        public string RightRadialFarSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Radial Far";
        public Loadout RightRadialFarSpawnerLoadout;

        public string RightHorizontalTopSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout RightHorizontalTopSpawnerLoadout;

        public string RightHorizontalMiddleSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout RightHorizontalMiddleSpawnerLoadout;

        public string RightHorizontalBottomSpawnerLoadoutWeapon = "Hober Mallow Spawner Grenade Horizontal";
        public Loadout RightHorizontalBottomSpawnerLoadout;

        /// <summary>
        /// Same point as LeftSpawnerSlots with x negated.
        /// </summary>
        public Slots RightSpawnerSlots = new Slots
        {
            new Slot {X = 1.45f, Y = 1f}
        };

        /// <summary>
        /// Rotations in degrees for the left spawner's top, middle and bottom horizontal clusters.
        /// The right spawner negates them and assigns them in reverse order, giving -13, -10 and -7
        /// for top, middle and bottom.
        /// </summary>
        public int[] HorizontalClusterAngles = {7, 10, 13};

        /// <summary>
        /// Active difficulty table, set once by SetDifficulty; CurrentStage indexes into its
        /// arrays.
        /// </summary>
        public IHoberMallowDifficulty _difficulty;

        /// <summary>
        /// Backing field for CurrentStage. It may hold a value past the last array index; see the
        /// setter.
        /// </summary>
        private int _currentStage;

        /// <summary>
        /// Order matters here. NumberOfStages, the CurrentStage setter and SetSpacecraft all read
        /// _difficulty, so SetDifficulty runs first. NumberOfStages must be set before CurrentStage
        /// because the setter's bounds check uses it.
        /// </summary>
        public HoberMallowBossData(BossDifficulty difficulty, int hp = -1)
        {
            SetDifficulty(difficulty, hp);
            NumberOfStages = _difficulty.HealthStages.Length;
            // Loads the stage 0 values into the flat properties so they are set before any state
            // reads them.
            CurrentStage = 0;
            SetSpacecraft();
            SetWingSlots();
        }

        /// <summary>
        /// Only these six BossDifficulty values assign _difficulty, and only the Lost table uses
        /// hp.
        /// </summary>
        private void SetDifficulty(BossDifficulty difficulty, int hp)
        {
            switch (difficulty)
            {
                case BossDifficulty.VeryEasy:
                    _difficulty = new HoberMallowVeryEasy();
                    break;
                case BossDifficulty.Easy:
                    _difficulty = new HoberMallowEasy();
                    break;
                case BossDifficulty.Medium:
                    _difficulty = new HoberMallowMedium();
                    break;
                case BossDifficulty.Hard:
                    _difficulty = new HoberMallowHard();
                    break;
                case BossDifficulty.VeryHard:
                    _difficulty = new HoberMallowVeryHard();
                    break;
                case BossDifficulty.Lost:
                    _difficulty = new HoberMallowLostDiff(hp);
                    break;
            }
        }

        private void SetSpacecraft()
        {
            // Health comes from the chosen table, for example 10,000 on Medium. The path's
            // starting x is 1.3 times ScreenHelpers.WorldSize.x, read once here at construction.
            Spacecraft = new Spacecraft
            {
                Name = "HoberMallow",
                DisplayName = "Hober Mallow",
                Type = SpacecraftType.Boss,
                Speed = .5f,
                Health = _difficulty.Health,
                EnemyConfiguration = new EnemyConfiguration
                {
                    Path = new VerticalStrafingPath(new Vector2(ScreenHelpers.WorldSize.x * 1.3f, 0f), new Interval { Start = 0.5f, End = -0.5f }),
                }
            };
        }

        /// <summary>
        /// Generates 35 slots along each wing arch. The arches come from field initialisers, which
        /// have already run when the constructor calls this.
        /// </summary>
        private void SetWingSlots()
        {
            LeftSlots = new Slots(LeftSlotsArch, 35);
            RightSlots = new Slots(RightSlotsArch, 35);
        }

        /// <summary>
        /// Flat copies of the current stage's entries, written by the CurrentStage setter; the
        /// states read these rather than the difficulty arrays.
        /// </summary>
        public int NextHealthThreshold { get; private set; }
        public int SimultaneousFiring { get; private set; }
        /// <summary>
        /// These three have public setters, so other code can change a stage value; the next
        /// CurrentStage assignment overwrites it.
        /// </summary>
        public float IntervalBetweenFirings { get; set; }
        public float TimeFiring { get; set; }
        public int FireSpawners { get; set; }

        public int CurrentStage
        {
            get { return _currentStage; }
            set
            {
                _currentStage = value;

                // An out-of-range stage is stored but loads nothing. With four stages, setting 4
                // keeps the stage 3 values, including threshold 0, and does not index past the
                // arrays.
                if (value > NumberOfStages - 1)
                    return;

                NextHealthThreshold = _difficulty.HealthStages[value];
                SimultaneousFiring = _difficulty.SimultaneousFiringStage[value];
                IntervalBetweenFirings = _difficulty.IntervalBetweenFirings[value];
                TimeFiring = _difficulty.TimeFiring[value];
                FireSpawners = _difficulty.FireSpawners[value];
            }
        }

        /// <summary>
        /// Animator parameter hashes; each getter calls Animator.StringToHash on every access
        /// instead of caching the result.
        /// </summary>
        public static int TriggerStage => Animator.StringToHash("Stage");
        public static int TriggerLeftFiring => Animator.StringToHash("LeftFiring");
        public static int TriggerCenterFiring => Animator.StringToHash("CenterFiring");
        public static int TriggerRightFiring => Animator.StringToHash("RightFiring");
    }
}
