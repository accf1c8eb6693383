/*
 * Sets up three kamikaze groups of two each at speed 5. They use the left, lower right and upper
 * right areas, each with a 0.75 kamikaze spawn delay, and have zero initial and group delays.
 */
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MicroOnlyKamikazesFormationQuiteFew : RepeatingKamikazesBase
	{
		public MicroOnlyKamikazesFormationQuiteFew()
			: base(FormationHelpers.NoLevel,
				new RepeatingKamikazesConfig
				{
					InitialDelay = 0f,
					GroupSpawnDelay = new[] { 0f, 0f },
					KamikazeSpawnDelay = new[] { .75f, .75f, .75f },
					KamikazesInGroup = new[] { 2, 2, 2 },
					SpawningArea = new[] {SpawningAreas.LeftSide, SpawningAreas.LowerRightSide, SpawningAreas.UpperRightSide},
					KamikazeSpeed = 5f
				})
		{
		}
	}
}
