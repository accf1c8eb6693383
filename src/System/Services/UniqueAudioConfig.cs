using UnityEngine;

namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// How a unique sound plays: looping, volume, pitch and the object that holds its source.
    /// </summary>
    public class UniqueAudioConfig
    {
        public UniqueAudioConfig()
        {
            Volume = 1f;
            Pitch = 1f;
        }

        public bool Loop { get; set; }

        public float Volume { get; set; }

        public float Pitch { get; set; }

        public GameObject SourceGameObject { get; set; }
    }
}
