// Stand-in for the Unity engine (UnityEngine.AudioDataLoadState): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum AudioDataLoadState
    {
        Unloaded = 0,
        Loading = 1,
        Loaded = 2,
        Failed = 3,
    }
}
