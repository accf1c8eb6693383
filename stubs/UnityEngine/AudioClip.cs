// Stand-in for the Unity engine (UnityEngine.AudioClip): a plain headless replacement, not the engine.
// A blank clip: its (empty) data is always loaded.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioDataLoadState loadState
        {
            get { return AudioDataLoadState.Loaded; }
        }
    }
}
