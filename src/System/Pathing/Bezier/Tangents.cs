/*
 * GetMirror reflects the indexed tangent through a point: (2,3) about (1,1) gives (0,-1).
 */
namespace Assets.Scripts.System.Pathing.Bezier
{
  using global::System.Collections.Generic;
  using UnityEngine;

  public class Tangents : List<Vector2>
  {
    public Vector2 GetMirror(int tangentIndex, Vector2 mirroringPoint)
    {
      return (2 * mirroringPoint) - this[tangentIndex];
    }
  }
}
