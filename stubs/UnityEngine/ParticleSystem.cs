// Stand-in for the Unity engine (UnityEngine.ParticleSystem): a plain headless replacement, not the engine.
// No particles are simulated; the system keeps its settings, which its module views read and write.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField] private float m_StartSpeed = 5f;
        [SerializeField] private float m_StartLifetime = 5f;
        [SerializeField] private float m_ShapeRadius = 1f;

        public float startSpeed
        {
            get { return m_StartSpeed; }
            set { m_StartSpeed = value; }
        }

        public float startLifetime
        {
            get { return m_StartLifetime; }
            set { m_StartLifetime = value; }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public ShapeModule shape
        {
            get { return new ShapeModule(this); }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            public MinMaxCurve startSpeed
            {
                get { return _system.m_StartSpeed; }
                // Only the constant is kept and read back here, while a MinMaxCurve in Unity also
                // has a mode, a second constant and curves, which its module stores.
                set { _system.m_StartSpeed = value.constant; }
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem _system;

            internal ShapeModule(ParticleSystem system)
            {
                _system = system;
            }

            public float radius
            {
                get { return _system.m_ShapeRadius; }
                set { _system.m_ShapeRadius = value; }
            }
        }
    }
}
