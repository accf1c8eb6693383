/*
 * Sets up three kamikaze groups of 2, 1 and 1 at speed 5. They use the left, lower right and upper
 * right areas in turn, each with a 0.75 kamikaze spawn delay, and have two zero group delays.
 */
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MicroOnlyKamikazesFormationFew : RepeatingKamikazesBase
	{
		public MicroOnlyKamikazesFormationFew()
			: base(FormationHelpers.NoLevel,
				new RepeatingKamikazesConfig
				{
					InitialDelay = 0f,
					GroupSpawnDelay = new[] { 0f, 0f },
					KamikazeSpawnDelay = new[] { .75f, .75f, .75f },
					KamikazesInGroup = new[] { 2, 1, 1 },
					SpawningArea = new[] {SpawningAreas.LeftSide, SpawningAreas.LowerRightSide, SpawningAreas.UpperRightSide},
					KamikazeSpeed = 5f
				})
		{
		}
	}
}
