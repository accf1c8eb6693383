// Stand-in for the Unity engine (UnityEngine.ParticleEmitter, legacy particles): a plain headless replacement,
// not the engine. Nothing is simulated or drawn; the emitter keeps the particles emitted or set.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        private Particle[] _particles = new Particle[0];

        public bool emit { get; set; } = true;

        public Particle[] particles
        {
            get { return (Particle[])_particles.Clone(); }
            set { _particles = value != null ? (Particle[])value.Clone() : new Particle[0]; }
        }

        public void Emit(int count)
        {
            var particles = new Particle[_particles.Length + count];
            _particles.CopyTo(particles, 0);
            for (int i = _particles.Length; i < particles.Length; i++)
            {
                particles[i].position = transform.position;
                particles[i].color = Color.white;
                particles[i].energy = 1f;
            }
            _particles = particles;
        }
    }
}
