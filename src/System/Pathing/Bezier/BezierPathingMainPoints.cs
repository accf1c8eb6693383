/*
 * Builds four random main points for a looping Bezier path. Each waypoint and tangent is a random
 * point within WaypointAreaLimits. Each mirror tangent reflects the tangent through its waypoint,
 * giving each looping-path join at that waypoint a matching direction.
 */
namespace Assets.Scripts.System.Pathing.Bezier
{
  using Assets.Scripts.System.Helpers;
  using Assets.Scripts.Unity.Helpers;

  public class BezierPathingMainPoints
  {
    public Waypoints Waypoints = new Waypoints();
    public Tangents Tangents = new Tangents();
    public Tangents MirrorTangents = new Tangents();

    private int _bezierWaypoints = 4;

    public BezierPathingMainPoints()
    {
      for (var i = 0; i < _bezierWaypoints; i++)
      {
        Waypoints.Add(RectHelpers.GetRandomPoint(PathHelpers.WaypointAreaLimits), 0f);
        Tangents.Add(RectHelpers.GetRandomPoint(PathHelpers.WaypointAreaLimits));
        MirrorTangents.Add(Tangents.GetMirror(i, Waypoints[i].Position));
      }
    }
  }
}
