/*
 * Limited path base that sets IsTransient in both constructors, after the base has placed the
 * starting point.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing
{
    public abstract class TransientPath : LimitedWaypointsPath
    {
        protected TransientPath(SpawningAreas spawningArea) : base(spawningArea)
        {
            IsTransient = true;
        }
        

        protected TransientPath(Vector2 spawningPoint) : base(spawningPoint)
        {
            IsTransient = true;
        }
    }
}
