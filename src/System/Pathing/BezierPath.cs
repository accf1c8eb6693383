/*
 * Builds a closed looping path from random main points. It makes one cubic Bezier stage between
 * each consecutive pair of waypoints, plus a closing stage from the last waypoint back to the
 * first. Each stage is sampled at ten steps into Waypoints. A stage starts at the from-waypoint,
 * uses that waypoint's mirrored tangent and the to-waypoint's tangent as inner controls, and ends
 * at the to-waypoint.
 */
namespace Assets.Scripts.System.Pathing
{
  using global::System.Collections.Generic;
  using Assets.Scripts.System.Pathing.Bezier;
  using UnityEngine;

  public class BezierPath : CyclicWaypointsPath
  {
    private readonly BezierPathingMainPoints _bezierPathingMainPoints;
    private const int BezierSteps = 10;
    /// <summary>
    /// Field initializers run before the constructor bodies, so this list exists when they call
    /// GenerateWaypoints.
    /// </summary>
    private List<Stage> _loopPath = new List<Stage>();
    public BezierPath(SpawningAreas spawningArea) : base(spawningArea)
    {
      _bezierPathingMainPoints = new BezierPathingMainPoints();
      Waypoints = GenerateWaypoints();
    }

    public BezierPath(Vector2 spawningPoint) : base(spawningPoint)
    {
      _bezierPathingMainPoints = new BezierPathingMainPoints();
      Waypoints = GenerateWaypoints();
    }

    protected sealed override Waypoints GenerateWaypoints()
    {
      var waypoints = new Waypoints();

      var to = 1;
      for (; to < _bezierPathingMainPoints.Waypoints.Count; to++)
      {
        _loopPath.Add(GenerateStage(to - 1, to));
      }

      // Closes the loop: with four main points the stages are 0→1, 1→2, 2→3 and 3→0.
      _loopPath.Add(GenerateStage(to - 1, 0));

      for (var i = 0; i < _loopPath.Count; i++)
      {
        var t = 0f;
        // t runs from 0.1 to 1.0, skipping 0 so that each stage's start, which is the previous
        // stage's end, is not repeated; four stages give 40 waypoints.
        for (var j = 1; j <= BezierSteps; j++)
        {
          t += 1f / BezierSteps;
          waypoints.Add(CalculatePosition(t, _loopPath[i]), 0f);
        }
      }

      return waypoints;
    }

    private Vector2 CalculatePosition(float t, IList<Vector2> points)
    {
      // These are the polynomial coefficients of a cubic Bezier: t=0 yields points[0], and t=1
      // yields a+b+c+d, which sums to points[3].
      var a = -points[0] + (3*points[1]) - (3*points[2]) + points[3];
      var b = (3*points[0]) - (6*points[1]) + (3*points[2]);
      var c = -(3*points[0]) + (3*points[1]);
      var d = points[0];

      return (t*t*t*a) + (t*t*b) + (t*c) + d;
    }

    private Stage GenerateStage(int from, int to)
    {
      var stage = new Stage();
      stage.Add(_bezierPathingMainPoints.Waypoints[from].Position);
      stage.Add(_bezierPathingMainPoints.MirrorTangents[from]);
      stage.Add(_bezierPathingMainPoints.Tangents[to]);
      stage.Add(_bezierPathingMainPoints.Waypoints[to].Position);
      return stage;
    }
  }
}
