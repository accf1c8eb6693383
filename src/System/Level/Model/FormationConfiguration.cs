/*
 * Base settings shared by every formation configuration, plus a table of static firing schedules
 * that formation code assigns to enemies. Each schedule combines FireSingle with FirePeriod and
 * InitialFireDelay intervals, and some also set an IdleTime. The instance properties hold the
 * enemy model, firing schedule, speed, name override, count and spawn interval that subclasses
 * extend.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;


namespace Assets.Scripts.System.Level.Model
{
    public class FormationConfiguration
    {
        /// <summary>
        /// Levels one to three step both ranges down: FirePeriod goes 3–5, 2–4, 1–4 and
        /// InitialFireDelay goes 2–4, 1–3, 1–2.
        /// </summary>
        public static readonly EnemyFiringConfiguration LevelOneFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(3, 5),
            InitialFireDelay = new Interval(2, 4)
        };

        public static readonly EnemyFiringConfiguration LevelTwoFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(2, 4),
            InitialFireDelay = new Interval(1, 3)
        };

        public static readonly EnemyFiringConfiguration LevelThreeFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(1, 4),
            InitialFireDelay = new Interval(1, 2)
        };

        /// <summary>
        /// Holds the same values as LevelThreeFiringConfig.
        /// </summary>
        public static readonly EnemyFiringConfiguration LevelFourFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(1, 4),
            InitialFireDelay = new Interval(1, 2)
        };

        /// <summary>
        /// The two fractional levels narrow FirePeriod to 1.25–2 and then 0.75–1.25, both with an
        /// InitialFireDelay of 1–1.5.
        /// </summary>
        public static readonly EnemyFiringConfiguration LevelFourPointFiveFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(1.25f, 2),
            InitialFireDelay = new Interval(1, 1.5f)
        };

        public static readonly EnemyFiringConfiguration LevelFourPointSixFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(0.75f, 1.25f),
            InitialFireDelay = new Interval(1, 1.5f)
        };

        /// <summary>
        /// Levels five and six set FireSingle to false with FirePeriod ranges of 4–8 and 3–6. Level
        /// five uses the single-value Interval for its InitialFireDelay.
        /// </summary>
        public static readonly EnemyFiringConfiguration LevelFiveFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(4, 8),
            InitialFireDelay = new Interval(1)
        };

        public static readonly EnemyFiringConfiguration LevelSixFiringConfig = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(3, 6),
            InitialFireDelay = new Interval(0, 1)
        };

        /// <summary>
        /// LasersFormationBase applies this schedule to every laser turret. The AlwaysFiringAfter1
        /// and AlwaysFiringAfter2 variants share its FirePeriod and differ only in an
        /// InitialFireDelay of 1 or 2.
        /// </summary>
        public static readonly EnemyFiringConfiguration AlwaysFiringConfiguration = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(int.MaxValue, 0),
            InitialFireDelay = new Interval(0, 0)
        };

        public static readonly EnemyFiringConfiguration AlwaysFiringAfter1Configuration = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(int.MaxValue, 0),
            InitialFireDelay = new Interval(1, 1)
        };

        /// <summary>
        /// Its values are an InitialFireDelay of 0.5, a FirePeriod of 2 and an IdleTime of
        /// int.MaxValue.
        /// </summary>
        public static readonly EnemyFiringConfiguration FireAfter1Fire1StopFiring = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(2),
            InitialFireDelay = new Interval(0.5f),
            IdleTime = new Interval(int.MaxValue)
        };

        /// <summary>
        /// FirePeriod, InitialFireDelay and IdleTime are all 1.
        /// </summary>
        public static readonly EnemyFiringConfiguration FireEverySecond = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(1),
            InitialFireDelay = new Interval(1),
            IdleTime = new Interval(1)
        };

        /// <summary>
        /// Same as FireEverySecond except FirePeriod is 0.5. The Single variant below differs from
        /// this one only by setting FireSingle to true.
        /// </summary>
        public static readonly EnemyFiringConfiguration FireForHalfSecondRest1Second = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(0.5f),
            InitialFireDelay = new Interval(1),
            IdleTime = new Interval(1)
        };

        public static readonly EnemyFiringConfiguration FireForHalfSecondRest1SecondSingle = new EnemyFiringConfiguration
        {
            FireSingle = true,
            FirePeriod = new Interval(0.5f),
            InitialFireDelay = new Interval(1),
            IdleTime = new Interval(1)
        };

        public static readonly EnemyFiringConfiguration AlwaysFiringAfter2Configuration = new EnemyFiringConfiguration
        {
            FireSingle = false,
            FirePeriod = new Interval(int.MaxValue, 0),
            InitialFireDelay = new Interval(2, 2)
        };

        public EnemyModel EnemyModel { get; set; }
        public EnemySubModel EnemySubModel { get; set; }
        /// <summary>
        /// SwarmFormationConfiguration sets this to LevelOneFiringConfig in its constructor.
        /// </summary>
        public EnemyFiringConfiguration EnemyFiringConfiguration { get; set; }
        public float TargetSpeed { get; set; }
        public string OverrideEnemyName { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// LaserFormationConfiguration declares its own SpawnInterval that hides this one.
        /// </summary>
        public float SpawnInterval { get; set; }
    }
}
