// Stand-in for the Unity engine (UnityEngine.Animator): a plain headless replacement, not the engine.
// Keeps its parameters (a trigger stays set until reset). Its state machine comes from a controller asset,
// which is engine data that isn't written, so nothing plays and StateMachineBehaviours run only where the
// host or a test calls them.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();

        [SerializeField] private RuntimeAnimatorController m_Controller;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public AnimatorUpdateMode updateMode { get; set; }

        /// <summary>A parameter's id: the CRC-32 of its name, as a signed int.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? string.Empty))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1u) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return unchecked((int)~crc);
        }

        public void SetTrigger(string name)
        {
            _parameters[StringToHash(name)] = true;
        }

        public void SetBool(string name, bool value)
        {
            _parameters[StringToHash(name)] = value;
        }

        public void SetFloat(string name, float value)
        {
            _parameters[StringToHash(name)] = value;
        }

        public void SetInteger(int id, int value)
        {
            _parameters[id] = value;
        }

        public int GetInteger(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) && value is int ? (int)value : 0;
        }
    }
}
