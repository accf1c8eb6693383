/*
 * Holds per-difficulty tuning for the Gilgamesh boss: a total health plus four five-entry arrays
 * of health stages and of visible, invisible and between-firing intervals. The abstract base only
 * declares the properties, and each subclass fills them in its constructor. Across tiers, health
 * rises and the between-firing intervals shrink toward the last entry.
 */
namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public abstract class GilgameshConfig
    {
        public int[] HealthStages { get; set; }
        public float[] IntervalBetweenFirings { get; set; }
        public float[] IntervalVisible { get; set; }
        public float[] IntervalInvisible { get; set; }
        public int Health { get; set; }
    }

    public class GilgameshEasy : GilgameshConfig
    {
        public GilgameshEasy()
        {
            Health = 3200;
            IntervalInvisible = new float[] { 3f, 3f, 4f, 5f, 5f };
            IntervalVisible = new float[] { 13f, 8f, 8f, 7f, 7f };
            IntervalBetweenFirings = new float[] { 6f, 5f, 4f, 2f, 1f };
            // Health stages fall in each entry and end at 0, alongside five entries in each
            // interval array.
            HealthStages = new[] { 90, 80, 60, 40, 0 };
        }
    }

    public class GilgameshVeryEasy : GilgameshConfig
    {
        public GilgameshVeryEasy()
        {
            Health = 3200;
            IntervalInvisible = new float[] { 3f, 3f, 4f, 5f, 5f };
            IntervalVisible = new float[] { 13f, 8f, 8f, 7f, 7f };
            IntervalBetweenFirings = new float[] { 6f, 5f, 4f, 2f, 1f };
            // Very Easy matches Easy in health and every interval; only its HealthStages are
            // halved, 45 against 90 down to 0.
            HealthStages = new[] { 45, 40, 30, 20, 0 };
        }
    }
    public class GilgameshMedium : GilgameshConfig
    {

        public GilgameshMedium()
        {
            Health = 7400;
            IntervalInvisible = new float[] { 3, 3f, 4f, 5f, 3f };
            IntervalVisible = new float[] { 10, 8, 7f, 6f, 5f };
            IntervalBetweenFirings = new float[] { 5, 4, 3.5f, 2, 0.75f };
            HealthStages = new[] { 90, 80, 70, 45, 0 };
        }
    }
    public class GilgameshHard : GilgameshConfig
    {
        public GilgameshHard()
        {
            Health = 13000;
            // The mixed int and float literals make new[] infer float[], because 3 converts
            // implicitly to float, so the result has the same type as the explicit float arrays.
            IntervalInvisible = new[] { 3, 3f, 4f, 4f, 4f };
            IntervalVisible = new float[] { 10, 8, 7f, 5f, 4 };
            IntervalBetweenFirings = new[] { 3.5f, 3, 2.5f, 1.5f, .5f };
            HealthStages = new[] { 90, 80, 70, 45, 0 };
        }
    }
    public class GilgameshVeryHard : GilgameshConfig
    {
        public GilgameshVeryHard()
        {
            // Very Hard has 35000 health, and its last between-firing interval drops to 0.1.
            Health = 35000;
            IntervalInvisible = new[] { 3, 3f, 4f, 4f, 3f };
            IntervalVisible = new float[] { 10, 8, 6f, 4f, 3 };
            IntervalBetweenFirings = new[] { 2f, 1.5f, 1, .5f, .1f };
            HealthStages = new[] { 90, 80, 70, 45, 0 };
        }
    }
}
