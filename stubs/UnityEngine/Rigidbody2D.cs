// Stand-in for the Unity engine (UnityEngine.Rigidbody2D): plain 2D physics, headless. At each fixed step
// the velocity (slowed by drag) moves the transform; forces change the velocity. No gravity, no contacts.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float mass { get; set; } = 1f;
        public bool freezeRotation { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        // Degrees around z.
        public float rotation
        {
            get { return transform.eulerAngles.z; }
            set { transform.rotation = Quaternion.Euler(0f, 0f, value); }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic || mass <= 0f) return;
            // Velocity changes at once here, while Unity holds forces until the next physics step,
            // so velocity read right after the call differs.
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }

        public void AddTorque(float torque)
        {
            AddTorque(torque, ForceMode2D.Force);
        }

        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic || mass <= 0f || freezeRotation) return;
            // This divides by mass, not by rotational inertia as Unity does, so turn rates differ
            // from the engine's.
            angularVelocity += torque / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f) * Mathf.Rad2Deg;
        }

        internal void Integrate(float step)
        {
            if (!simulated || bodyType == RigidbodyType2D.Static) return;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity *= 1f / (1f + step * drag);
                angularVelocity *= 1f / (1f + step * angularDrag);
            }
            if (velocity != Vector2.zero) transform.position += (Vector3)(velocity * step);
            if (!freezeRotation && angularVelocity != 0f) transform.rotation = Quaternion.AngleAxis(angularVelocity * step, Vector3.forward) * transform.rotation;
        }
    }
}
