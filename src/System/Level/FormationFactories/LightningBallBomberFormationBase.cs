/*
 * Bomber factory fixed to the "Lightning Ball" weapon; path and firing config stay null until a
 * mother formation sets them.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class LightningBallBomberFormationBase : BomberFormationBase
	{
		public LightningBallBomberFormationBase() : base(new BomberConfig(null, null) {WeaponName = "Lightning Ball"})
		{
			
		}
	}
}
