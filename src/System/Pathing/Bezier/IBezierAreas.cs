/*
 * Holds three rectangles, for spawn, approach and looping areas, as public fields that read-only
 * properties return unchanged.
 */
using UnityEngine;

namespace Assets.Scripts.System.Pathing.Bezier
{
  public abstract class IBezierAreas
  {
    public Rect spawnArea;
    public Rect approachArea;
    public Rect loopingArea;

    public Rect SpawnArea
    {
      get { return spawnArea; }
    }

    public Rect ApproachArea
    {
      get { return approachArea; }
    }

    public Rect LoopingArea
    {
      get { return loopingArea; }
    }
  }
}
