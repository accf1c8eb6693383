// Stand-in for the Unity engine (UnityEngine.LogType): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }
}
