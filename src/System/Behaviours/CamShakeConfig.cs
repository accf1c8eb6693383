using System;

namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// How far (Amplitude, in world units) and how long (Duration, in seconds) to shake.
    /// </summary>
    [Serializable]
    public class CamShakeConfig
    {
        public float Amplitude;
        public float Duration;

        public CamShakeConfig()
        {
        }

        public CamShakeConfig(float amplitude, float duration)
        {
            Amplitude = amplitude;
            Duration = duration;
        }

        public void Clear()
        {
            Amplitude = 0f;
            Duration = 0f;
        }
    }
}
