/*
 * Base for path-aware formations whose path factory always wraps its argument in a
 * LinearHorizontalTransientPath, so subclasses supply only the minimum level.
 */
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
	public abstract class LinearHorizontalTransientPathAwareFormation<T> : PathAwareFormationBase<T> where T : Model.FormationConfiguration
	{
		protected LinearHorizontalTransientPathAwareFormation(int minLevel) : base(minLevel, p => new LinearHorizontalTransientPath(p))
		{
		}
	}
}
