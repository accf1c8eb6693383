// Stand-in for the Unity engine (UnityEngine.AudioSource): a plain headless replacement, not the engine.
// Keeps its clip, volume, pitch, loop, mute and whether it plays; nothing sounds.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_Mute;
        private bool _playing;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp(value, 0f, 1f); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        public bool isPlaying
        {
            get { return _playing && enabled && gameObject.activeInHierarchy; }
        }

        public void Play()
        {
            _playing = m_Clip != null;
        }

        public void Stop()
        {
            _playing = false;
        }

        /// <summary>
        /// Does nothing here and leaves isPlaying unchanged, whereas Unity plays the clip once
        /// alongside whatever the source is already playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
