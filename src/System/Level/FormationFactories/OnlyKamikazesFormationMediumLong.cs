using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Eight pairs of kamikazes from the right, left, top and bottom in turn, a second and a half
    /// between pairs.
    /// </summary>
    public class OnlyKamikazesFormationMediumLong : RepeatingKamikazesBase
    {
        public OnlyKamikazesFormationMediumLong()
            : base(FormationHelpers.NoLevel, new RepeatingKamikazesConfig
            {
                InitialDelay = 0f,
                GroupSpawnDelay = new[] { 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f },
                KamikazeSpawnDelay = new[] { 0.4f },
                KamikazesInGroup = new[] { 2, 2, 2, 2, 2, 2, 2, 2 },
                SpawningArea = new[]
                {
                    SpawningAreas.RightSide,
                    SpawningAreas.LeftSide,
                    SpawningAreas.WideUpperSide,
                    SpawningAreas.WideLowerSide
                },
                KamikazeSpeed = 6f
            })
        {
        }
    }
}
