/*
 * Holds the four control points of one cubic Bezier segment, in curve order.
 */
namespace Assets.Scripts.System.Pathing.Bezier
{
  using global::System.Collections.Generic;
  using UnityEngine;

  public class Stage : List<Vector2>
  {
  }
}
