/*
 * Sets up one group of three kamikazes at speed 6, with a 0.75 kamikaze spawn delay and no initial
 * or group delay. The single spawning area keeps the enum's default value.
 */
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class MicroOnlyKamikazesFormationEasy : RepeatingKamikazesBase
	{
		public MicroOnlyKamikazesFormationEasy()
			: base(FormationHelpers.NoLevel,
				new RepeatingKamikazesConfig
				{
					InitialDelay = 0f,
					GroupSpawnDelay = new[] { 0f },
					KamikazeSpawnDelay = new[] { .75f },
					KamikazesInGroup = new[] { 3 },
					SpawningArea = new SpawningAreas[1],
					KamikazeSpeed = 6f
				})
		{
		}
	}
}
