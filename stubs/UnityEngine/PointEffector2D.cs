// Stand-in for the Unity engine (UnityEngine.PointEffector2D): pushes (positive magnitude) or pulls
// (negative) the bodies whose colliders overlap its own effector collider, at each fixed step.
namespace UnityEngine
{
    public class PointEffector2D : Effector2D
    {
        public float forceMagnitude { get; set; }
        public EffectorForceMode2D forceMode { get; set; } = EffectorForceMode2D.InverseLinear;
        internal void Apply(Rigidbody2D body, float step)
        {
            var delta = body.position - (Vector2)transform.position;
            var distance = delta.magnitude;
            var scale = forceMode == EffectorForceMode2D.Constant ? 1f
                : forceMode == EffectorForceMode2D.InverseLinear ? 1f / Mathf.Max(distance, 0.01f)
                : 1f / Mathf.Max(distance * distance, 0.0001f);
            if (delta == Vector2.zero) return;
            body.AddForce(delta.normalized * forceMagnitude * scale, ForceMode2D.Force);
        }
    }
}
