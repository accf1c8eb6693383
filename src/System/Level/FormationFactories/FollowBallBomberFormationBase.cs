/*
 * Bomber factory fixed to the "FollowBall" weapon; path and firing config stay null until a mother
 * formation sets them.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public class FollowBallBomberFormationBase : BomberFormationBase
	{
		public FollowBallBomberFormationBase() : base(new BomberConfig(null, null) {WeaponName = "FollowBall"})
		{
			
		}
	}
}
