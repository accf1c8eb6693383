// Stand-in for the Unity engine (UnityEngine.SceneManagement.LoadSceneMode): a plain headless replacement, not the engine.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
